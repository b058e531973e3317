/*
 * Each physics step, moves obj to a random point within magnitude of its Start position on every
 * axis. magnitude grows by incr every step, so the jitter widens over time.
 */
using UnityEngine;
[System.Serializable]
public class shake_obj : MonoBehaviour {
	public float incr;
	public float magnitude = 5;
	Vector3 st;
	public GameObject obj;
	
	public virtual void Start () 
	{ st = obj.transform.position; }
	
	public virtual void FixedUpdate () {
		magnitude += incr;
		Vector3 pos = obj.transform.position;
		pos.x = st.x;
		pos.z = st.z;
		pos.y = st.y;
		pos.x = pos.x + Random.Range (-magnitude, magnitude);
		pos.y = pos.y + Random.Range (-magnitude, magnitude);
		pos.z = pos.z + Random.Range (-magnitude, magnitude);
		obj.transform.position = pos;
	}
 
	public virtual void Main(){
	}
}
