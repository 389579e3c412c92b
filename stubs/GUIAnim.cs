// Stand-in for the GUI animation package: an element moves in by showing and moves out by hiding.
using UnityEngine;

namespace GUIAnimator
{
	public class GUIAnim : MonoBehaviour
	{
		public void MoveIn (GUIAnimSystem.eGUIMove move) => gameObject.SetActive (true);
		public void MoveOut (GUIAnimSystem.eGUIMove move) => gameObject.SetActive (false);
	}
}

// In the global namespace, since ElecticDoor.cs uses it with only UnityEngine in scope.
public class GUIAnimSystem
{
	public enum eGUIMove { SelfAndChildren, FromRight, ToRight }
}
