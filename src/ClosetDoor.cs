/*
 * Plays an animated closet door cycle: open plays its clip, clears the key requirement and
 * schedules close after 10 seconds. isOpen stays true until 1 second after close begins.
 */
using UnityEngine;

public class ClosetDoor : MonoBehaviour
{

	public AudioClip openSound;
	public AudioClip closeSound;
	public string doorOpenName;
	public string doorCloseName;
	public Transform grannyPosition;
	[HideInInspector]
	public bool isOpen;
	[HideInInspector]
	public bool isInCloset;
	public bool isKeyReQuired;

	public  void open ()
	{
		isOpen = true;
		// Restores normal pitch, since close raises it to 1.43.
		GetComponent<AudioSource> ().pitch = 1;
		if (openSound && Info.is_sound_on) {
			GetComponent<AudioSource> ().PlayOneShot (openSound);
		}

		transform.GetComponent<Animation> ().CrossFade (doorOpenName);
		isKeyReQuired = false;
		Invoke ("close", 10);
	}

	public void close ()
	{
		// Drops any pending timed close so an early close isn't repeated.
		CancelInvoke ("close");

		GetComponent<AudioSource> ().pitch = 1.43f;

		if (closeSound && Info.is_sound_on) {
			GetComponent<AudioSource> ().PlayOneShot (closeSound);
		}

		transform.GetComponent<Animation> ().CrossFade (doorCloseName);

		Invoke ("reset", 1);
	}

	void reset ()
	{
		isOpen = false;

	}

}
