/*
 * When an object tagged granny enters, Door's NavMeshObstacle is enabled for 5 seconds if
 * isactive. Otherwise it is disabled at once.
 */
using UnityEngine;
using UnityEngine.AI;
public class NavMeshController : MonoBehaviour
{
	public GameObject Door;
	public bool isactive;
	void Start ()
	{

	}

	void OnTriggerEnter (Collider col)
	{
		if (col.gameObject.tag == "granny") {
			if (isactive) {
				Door.GetComponent<NavMeshObstacle> ().enabled = true;
				Invoke ("deactiveit", 5f);
			} else {
				Door.GetComponent<NavMeshObstacle> ().enabled = false;
			}
		}
	}
	public void deactiveit ()
	{
		Door.GetComponent<NavMeshObstacle> ().enabled = false;
	}
}
