/*
 * After Timer fixed steps, starts a white fade to level and types the caption one character per
 * step, centred on screen.
 */
using UnityEngine;

[System.Serializable]
public class door_level_auto_e2 : MonoBehaviour {

	public string level = "";

	public int Timer = 180;
	
	public GUISkin guiskin;

	private float pp;
	private string testo = "Some time later...\n       ...in the kingdom of light...";
	private string text = "";
	
	
	public void  FixedUpdate (){	
	Timer --;
	if (Timer <= 0){
		AutoFade.LoadLevel (level,8,5,Color.white);
		if (pp < testo.Length){
				text = text + testo[(int)pp];
			}
			pp ++;
	}
	}

	public void  OnGUI (){
	GUI.skin = guiskin;
	GUI.skin.label.alignment = TextAnchor.MiddleCenter;
	GUI.color = Color.white;
	GUI.Label (new Rect ((Screen.width / 2) -600, (Screen.height / 2) -400, 1200,1000), text);
	// The alignment is changed on the shared skin, so it is set back to UpperLeft for other
	// labels.
	GUI.skin.label.alignment = TextAnchor.UpperLeft;
	}
}
