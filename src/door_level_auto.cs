/*
 * Starts a white fade-load of level on every fixed step.
 */
using UnityEngine;

[System.Serializable]
public class door_level_auto : MonoBehaviour {

	public string level = "";
	
		
	public void  FixedUpdate (){	
		AutoFade.LoadLevel (level,1,2,Color.white);
		return;
	}
}
