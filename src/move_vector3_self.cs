/*
 * Moves its own GameObject by movement every physics step and, when destroyafter is set, schedules
 * that object's destruction time seconds ahead.
 */
using System;
using UnityEngine;


[Serializable]
public class move_vector3_self : MonoBehaviour
{

	public Vector3 movement;
	public bool destroyafter;
	public float time = 15;


	void FixedUpdate () { 

		this.transform.position += movement;


		if (destroyafter) Destroy (this.gameObject, time);

	}

	public void Main()
	{

	}
}
