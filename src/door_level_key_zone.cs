/*
 * Runs the same door-to-level flow, but it fires on every frame in which the main camera is inside
 * this object's collider bounds, and it reloads ctrl.ini on each such frame. Opening needs keyid
 * "nokey", an earlier spend, or a key flag of "1", which is spent once and the count saved. It
 * then spawns loadscreen and plays a sound. The fixed-step logic types the message and, once show
 * reaches 80 while vita is positive, sets the player's camera pose and fades to level.
 */
using UnityEngine;

[System.Serializable]
public class door_level_key_zone : MonoBehaviour {

	public string keyid = "";
	public string nome_chiave = "Iron Key";
	public GUISkin guiskin;

	public Vector3 location;
	public int RotationX;
	public int RotationY;
	public int RotationZ;

	private int open = 0;
	private int go = 0;
	private int show = 0;
	private int tipotesto = 0;

	private float pp;
	private string testo = "";
	private string text = "";

	public GameObject loadscreen;
	public string level="";
	public SimpleDictionary SaveData = new SimpleDictionary();
	
	public void  Update (){
		if (collider.bounds.Contains(Camera.main.transform.position)){
		SaveData.Load ("ctrl.ini");
		if (keyid == "nokey"){
		open = 1;
		tipotesto = 1;
		}
		if (SaveData.Get (keyid) == "1" && open == 0){
		if (SaveData.Get(keyid + "ff") != "1"){
		if (keyid != "nokey"){
		SaveData.Set((keyid + "ff"), "1");
		@global.keys --;	
		tipotesto = 2;
		}
		SaveData.Save ("ctrl.ini");
		}
		open = 1;
		}
		if (open == 1 && show <= 0){
		text = "";
		pp = 0;
		SaveData.Load ("ctrl.ini");
		SaveData.Set("nkspp", @global.keys.ToString());
		SaveData.Save ("ctrl.ini");
		go = 1;
		show = 180;
		Instantiate(loadscreen,transform.position,transform.rotation);
		audio.Play ();
		}
		if (open == 0){
		tipotesto = 0;
		// While the camera stays inside a locked zone, show is reset to 180 every frame, so the
		// key message stays up until the camera leaves.
		show = 180;
		}
		}
		return;
	}
	
	public void  FixedUpdate (){
	
		if (tipotesto == 0){
			testo = "I need a key to open this door.";
		}
		if (tipotesto == 1){
			testo = "Loading...";
		}
		if (tipotesto == 2){
			testo = "Door open with: " + nome_chiave + ".";
		}
	
		if (show > 0 && pp >= testo.Length){
			show --;
		}
		if (show <= 0){
		text = "";
		pp = 0;
		}
		if (show > 0){
			if (pp < testo.Length){
				text = text + testo[(int)pp];
			}
			pp ++;
		}
		if (show <= 80 && @global.vita > 0 && go == 1){
			CamSetLocation CamPosScript = GameObject.FindWithTag("Player").GetComponent<CamSetLocation>();
			CamPosScript.CamNextLocation = location;
			CamPosScript.CamNextRotation = Quaternion.Euler(RotationX, RotationY, RotationZ);
			AutoFade.LoadLevel (level,1,2,Color.black);
		}
	}

	public void  OnGUI (){
		if (show > 0 || go == 1){
		GUI.skin = guiskin;
	GUI.Label (new Rect(100,Screen.height - 90, Screen.width - 100, Screen.height - 30), text);
	}
	}

public void  Main (){
SaveData.Load ("ctrl.ini");
if (SaveData.Get(keyid + "ff") == "1"){
open = 1;
tipotesto = 1;
}

}
}
