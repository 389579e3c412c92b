using UnityEngine;
using UnityEngine.AI;

/// <summary>
/// The pursuer. It chases the player through its NavMeshAgent and can be put back where it started.
/// </summary>
public class Granny : MonoBehaviour
{
	public static Granny Instance;
	Vector3 startPosition;

	public float RemainingDistance {
		get { return GetComponent<NavMeshAgent> ().remainingDistance; }
	}

	void Start ()
	{
		Instance = this;
		startPosition = transform.position;
	}

	public void grannychasing ()
	{
		GetComponent<NavMeshAgent> ().SetDestination (Game_Manager.instance.Player.transform.position);
	}

	public void resetpositoingranny ()
	{
		transform.position = startPosition;
	}
}
