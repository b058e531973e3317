/*
 * Shakes the main camera around a point one unit above the Player-tagged object. The static
 * shakeInt can be raised from anywhere. While it is positive, the camera is offset on each axis by
 * up to magnitude times shakeInt.
 */
using UnityEngine;

[System.Serializable]
public class shake : MonoBehaviour {
	public static float shakeInt = 50;
	public float decrease = 5;
	public float magnitude = 5;
	Vector3 st;
	
	public virtual void Start () 
	{ st = Camera.main.transform.position; }
	
	public virtual void Update () {
		if(shakeInt < 0) shakeInt = 0;
		if( shakeInt != 0 )
			shakeInt -= 1 * decrease * shakeInt * Time.deltaTime;

		Transform ccam = Camera.main.transform;
		
		if(shakeInt > 0)
		{
			Vector3 pos = ccam.position;
			pos.x = GameObject.FindWithTag("Player").transform.position.x;
			pos.z = GameObject.FindWithTag("Player").transform.position.z;
			pos.y = GameObject.FindWithTag("Player").transform.position.y + 1;
			pos.x = pos.x + Random.Range(-magnitude * shakeInt, magnitude * shakeInt);
			pos.y = pos.y + Random.Range(-magnitude * shakeInt, magnitude * shakeInt);
			pos.z = pos.z + Random.Range (-magnitude * shakeInt, magnitude * shakeInt);
			ccam.position = pos;
		}
	}
 
	public virtual void Main(){
	}
}
