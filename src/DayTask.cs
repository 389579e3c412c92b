/*
 * Keeps one DayTask across scene loads; Task needs at least six entries.
 */
using UnityEngine;

public class DayTask : MonoBehaviour
{
	[HideInInspector]
	public static DayTask instance;

	public string[] Task;
	void Start ()
	{
		Task [5] = "Turn On Tap Water to Distrack Granny";

		if (instance == null) {
			instance = this;
			DontDestroyOnLoad (this);
		} else {
			Destroy (this);
		}
	}
}
