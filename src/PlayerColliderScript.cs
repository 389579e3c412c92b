using UnityEngine;

/// <summary>
/// On the player: what the player touches becomes the current object that Game_Manager's buttons act
/// on, and the day can be completed from outside the house.
/// </summary>
public class PlayerColliderScript : MonoBehaviour
{
	/// <summary>
	/// Ends the day as the computer does when all batteries are in.
	/// </summary>
	public void LevelCompleteOutside ()
	{
		Info.Gameover = true;
		Time.timeScale = 0;
		Game_Manager.instance.ObPanel.panelLevelComplete.SetActive (true);
		Info.DayNo++;
	}

	void OnTriggerEnter (Collider col)
	{
		GameObject ob = col.gameObject;
		Info.currentViewObject = ob;
		Info.currentviewgameobjectname = ob.name;
		if (ob.GetComponent<DoorScript> ()) {
			Info.currentDoor = ob;
		}
		if (ob.GetComponent<Draz> ()) {
			Info.currentDraz = ob;
		}
		if (ob.GetComponent<ClosetDoor> ()) {
			Info.currentClosetdoor = ob;
		}
		if (ob.GetComponent<plankhit> ()) {
			Info.current_plank = ob;
		}
		// The camera of a hiding spot is its first child.
		if (ob.tag == "table") {
			Info.TableCamera = ob.transform.GetChild (0).gameObject;
		}
	}

	void OnTriggerExit (Collider col)
	{
		if (col.gameObject == Info.currentViewObject) {
			Info.currentViewObject = null;
			Info.currentviewgameobjectname = string.Empty;
		}
	}
}
