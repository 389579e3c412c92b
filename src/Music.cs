using UnityEngine;

/// <summary>
/// The level's music and sounds, each on its own AudioSource.
/// </summary>
public class Music : MonoBehaviour
{
	public static Music Instance;
	public AudioSource deathSound, grannyHitSound, Gameover, rotate_circle_puzzle, levelMusic, scareSound;

	void Start ()
	{
		Instance = this;
	}

	public void StartingGamelevelSound ()
	{
		if (Info.IsMusicOn) {
			levelMusic.Play ();
		}
	}

	public void _Scaresound ()
	{
		if (Info.is_sound_on) {
			scareSound.Play ();
		}
	}
}
