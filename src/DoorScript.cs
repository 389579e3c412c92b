/*
 * Runs a timed door cycle: opening schedules Doorclose after delay seconds, 10 by default, and
 * isdooropen clears 1 second after closing starts. Animation state names come from the two status
 * strings.
 */
using UnityEngine;

public class DoorScript : MonoBehaviour
{
	public AudioClip openSound;
	public AudioClip closeSound;
	public bool isdooropen;
	public bool isKeyReQuired;
	[HideInInspector]
	public float delay = 10;
	public string doorstatus_open = string.Empty;
	public string doorstatus_close = string.Empty;

	public  void Dooropen ()
	{

		isdooropen = true;
		if (openSound && Info.is_sound_on) {
			GetComponent<AudioSource> ().PlayOneShot (openSound);
		}

		transform.GetComponent<Animation> ().CrossFade (doorstatus_open);
		isKeyReQuired = false;
		Invoke ("Doorclose", delay);
	}

	/// <summary>
	/// Same as Dooropen, but leaves isKeyReQuired unchanged, so a locked door stays locked.
	/// </summary>
	public void Dooropen_granny ()
	{

		isdooropen = true;
		if (openSound && Info.is_sound_on) {
			GetComponent<AudioSource> ().PlayOneShot (openSound);
		}

		transform.GetComponent<Animation> ().CrossFade (doorstatus_open);
	
		Invoke ("Doorclose", delay);
	}

	public void Doorclose ()
	{

		// Cancels the timed close so a manual close isn't repeated.
		CancelInvoke ("Doorclose");
		if (closeSound && Info.is_sound_on) {
			GetComponent<AudioSource> ().PlayOneShot (closeSound);
		}

		transform.GetComponent<Animation> ().CrossFade (doorstatus_close);

		Invoke ("resetDoor", 1);
	}

	void resetDoor ()
	{
		isdooropen = false;

	}

}
