/*
 * Empty component: Start and Update are declared with no body.
 */
using UnityEngine;

public class GrannyCutSceneController : MonoBehaviour
{
	void Start ()
	{
	
	}

	void Update ()
	{
	
	}
}
