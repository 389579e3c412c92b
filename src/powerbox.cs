using UnityEngine;

public class powerbox : MonoBehaviour
{
	public ElecticDoor electricDoor;

	/// <summary>
	/// Cutting the wire takes the power off the electric door it feeds.
	/// </summary>
	public void cutwire ()
	{
		electricDoor.open ();
	}
}
