/*
 * Moves obj by movement every physics step and, when destroyafter is set, schedules obj's
 * destruction time seconds ahead.
 */
using System;
using UnityEngine;


[Serializable]
public class move_vector3 : MonoBehaviour
{

	public GameObject obj;

	public Vector3 movement;
	public bool destroyafter;
	public float time = 15;


	void FixedUpdate () { 

		obj.transform.position += movement;


		if (destroyafter) Destroy (obj, time);

	}

	public void Main()
	{

	}
}
