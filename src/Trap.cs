using UnityEngine;

/// <summary>
/// Until it is deactivated, the trap catches the player: the remove button shows, to be held until
/// its bar fills.
/// </summary>
public class Trap : MonoBehaviour
{
	public bool is_Deactivate;

	void OnTriggerEnter (Collider col)
	{
		if (!is_Deactivate && col.tag == "Player") {
			Game_Manager.instance.obMenuBtn.btn_removeTrap.SetActive (true);
		}
	}
}
