/*
 * Moves obj by movement for the first time physics steps, 180 by default. When destroyafter is
 * set, it also schedules obj's destruction timedex seconds ahead.
 */
using System;
using UnityEngine;


[Serializable]
public class move_vector3_limited : MonoBehaviour
{

	public GameObject obj;

	public Vector3 movement;
	public bool destroyafter;
	public int time = 180;

	public float timedex = 15;

	void FixedUpdate () { 

		if (time > 0) obj.transform.position += movement;

		time--;

		if (destroyafter) Destroy (obj, timedex);

	}

	public void Main()
	{

	}
}
