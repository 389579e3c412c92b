/*
 * Animates an object through the fixed draz_open and draz_close states. It auto-closes 10 seconds
 * after open and clears isOpen 1 second after close begins.
 */
using UnityEngine;

public class Draz : MonoBehaviour
{
	public AudioClip openSound;
	public AudioClip closeSound;
	public  bool isOpen;
	public bool isKeyReQuired;

	public void open ()
	{
		isOpen = true;

		if (openSound && Info.is_sound_on) {
			GetComponent<AudioSource> ().PlayOneShot (openSound);
		}

		transform.GetComponent<Animation> ().CrossFade ("draz_open");
		isKeyReQuired = false;
		Invoke ("close", 10);
	}

	public void close ()
	{
		// Stops any pending auto-close first.
		CancelInvoke ("close");

		if (closeSound && Info.is_sound_on) {
			GetComponent<AudioSource> ().PlayOneShot (closeSound);
		}
		transform.GetComponent<Animation> ().CrossFade ("draz_close");

		Invoke ("reset", 1);
		Debug.Log ("close");
	}

	void reset ()
	{
		isOpen = false;

	}

}
