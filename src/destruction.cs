using UnityEngine;

public class destruction : MonoBehaviour
{
	public GameObject brokenBox;

	/// <summary>
	/// Puts the broken version in the box's place.
	/// </summary>
	public void hitbox ()
	{
		Instantiate (brokenBox, transform.position, transform.rotation);
		Destroy (gameObject);
	}
}
