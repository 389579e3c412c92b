using UnityEngine;
using GUIAnimator;

/// <summary>
/// Holds the animated GUI elements that the level scripts move in and out.
/// </summary>
public class GP_Gui_Animation : MonoBehaviour
{
	public static GP_Gui_Animation instance;
	public GUIAnim Blood, BackPanel, DayTask, horrerFace;

	void Start ()
	{
		instance = this;
	}
}
