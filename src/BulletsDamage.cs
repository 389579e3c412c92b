/*
 * Removes the bullet's game object on its first physics collision.
 */
using System;
using UnityEngine;

public class BulletsDamage : MonoBehaviour
{
	[Range(1f,100f)]
	public int Damage = 34;
	void Start ()
	{
	}

	void Update ()
	{
	
	}

	void OnCollisionEnter (Collision other)
	{
		Destroy (gameObject);
	}
}
