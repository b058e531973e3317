/*
 * Starts a fade-load of level on every fixed step, using the configured colour and fade times.
 */
using UnityEngine;

[System.Serializable]
public class door_level_auto_color : MonoBehaviour {

	public string level = "";
	
	public Color col;

	public int FadeInTime = 1;
	public int s_out = 2;
	
		
	public void  FixedUpdate (){	
		AutoFade.LoadLevel (level,FadeInTime,s_out,col);
		return;
	}
}
