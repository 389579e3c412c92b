/*
 * Ends the game when the player enters the trigger. open removes the hazard by destroying its
 * whole object. On contact it locks player movement, shows the blood and back panels and plays the
 * camera fall. Timed calls follow: hit sound at 0.1 s, death sound at 0.25 s, music at 2 s, the
 * game-over panel at 4 s and a time freeze 0.5 s later.
 */
using UnityEngine;

public class ElecticDoor : MonoBehaviour
{
	void Start ()
	{
		if (Info.is_sound_on) {
			GetComponent<AudioSource> ().Play ();
		}
		
    	
	}

	public void open ()
	{
		Destroy (gameObject);
	}


	void OnTriggerEnter (Collider col)
	{
		// Ensures the death sequence runs only once.
		if (Info.Gameover)
			return;
		if (col.transform.tag == "Player") {
			Info.Gameover = true;
            GP_Gui_Animation.instance.Blood.MoveIn(GUIAnimSystem.eGUIMove.SelfAndChildren);
			GP_Gui_Animation.instance.BackPanel.MoveIn(GUIAnimSystem.eGUIMove.SelfAndChildren);
			Game_Manager.instance.Player.GetComponent<CharacterController> ().enabled = false;
			Game_Manager.instance.Player.GetComponent<FPSInputController> ().enabled = false;
			Game_Manager.instance.Player.GetComponent<FPSController> ().enabled = false;
			Game_Manager.instance.ObPanel.panelMain.SetActive(false);
			Camera.main.GetComponent<Animation> ().Play ("camera fall");
			Invoke ("deathsound", 0.25f);
			Invoke ("hitgrannysound", 0.1f);
			Invoke ("Gameovermusic", 2.0f);
			Invoke ("gameoverpanel", 4f);


			Game_Manager.instance.dropObject ();

		}

	}

	void deathsound ()
	{
		if (Info.IsMusicOn) {
			Music.Instance.deathSound.Play ();

		}
	}

	void hitgrannysound ()
	{
		if (Info.is_sound_on) {
			Music.Instance.grannyHitSound.Play ();
		}
	}

	void Gameovermusic ()
	{
		if (Info.IsMusicOn) {
			Music.Instance.Gameover.Play ();

		}
	}

	void gameoverpanel ()
	{
		// The freeze runs last because Invoke uses scaled time, so nothing scheduled fires once
		// timeScale is 0.
		Invoke ("freezeTime", 0.5f);

		Game_Manager.instance.ObPanel.panelGameover.SetActive (true);

	}

	void freezeTime ()
	{

		Time.timeScale = 0;

	}


}
