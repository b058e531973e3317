/*
 * Each physics step, sets obj's height and depth to fixed offsets from the main camera and leaves
 * its x as it is.
 */
using UnityEngine;
[System.Serializable]
public class BackdropFollower : MonoBehaviour
{
	public GameObject obj;
	
	public virtual void FixedUpdate()
	{
		Vector3 pos = obj.transform.position;
		pos.z = Camera.main.transform.position.z + 17;
		pos.y = Camera.main.transform.position.y - 4.6f;
		obj.transform.position = pos;
	}
	
	public virtual void Main()
	{
	}
}
