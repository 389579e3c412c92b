using UnityEngine;

public class plankhit : MonoBehaviour
{
	/// <summary>
	/// The hammer knocks the plank off.
	/// </summary>
	public void hithammer ()
	{
		Destroy (gameObject);
	}
}
