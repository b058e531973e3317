using System;
using UnityEngine;

[Serializable]
public class water_splash : MonoBehaviour
{
	public Transform splash;

	/// <summary>
	/// Spawns splash under the entering collider's x and z, 0.01 units above this object's height,
	/// using the entering object's rotation.
	/// </summary>
	public virtual void OnTriggerEnter(Collider other)
	{
		UnityEngine.Object.Instantiate(splash, new Vector3(other.transform.position.x, transform.position.y + 0.01f, other.transform.position.z), other.transform.rotation);
	}

	public virtual void Main()
	{
	}
}
