/*
 * Each frame the main camera is inside this collider's bounds, @global.vita drops by dec.
 */
using UnityEngine;

[System.Serializable]
public class life_decrease_zone : MonoBehaviour
{
	public float dec=0.1f;
	
	
	public virtual  void  Update ()
	{
		if(collider.bounds.Contains(Camera.main.transform.position))
			@global.vita-=dec;
	}
	
	public virtual  void  Main ()
	{
	}
}
