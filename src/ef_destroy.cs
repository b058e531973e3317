/*
 * Destroys its object timeOut seconds after Awake; with detachChildren set, the children are
 * detached first and survive.
 */
using UnityEngine;

[System.Serializable]
public class ef_destroy : MonoBehaviour {

	public float timeOut = 1.0f;
	public bool detachChildren = false;

public void  Awake (){
	Invoke("DestroyNow", timeOut);
}
	

public void  DestroyNow (){
	if (detachChildren){
		transform.DetachChildren();
	}
	DestroyObject(gameObject);
}
}
