/*
 * Opens a door in the current room when the player clicks it from within 1.8 units and the key
 * flag in ctrl.ini is "1". The key is spent only once, which is recorded as keyid plus "ff", and
 * the global key count is saved under "nkspp". Opening shows the dooropen object, plays the sound
 * and moves this door far out of view. FixedUpdate types the message one character per step and
 * then holds it for 180 steps. Main reopens an already spent door when it runs.
 */
using UnityEngine;

[System.Serializable]
public class door_currentroom_key : MonoBehaviour {
	
	public string keyid = "";	
	
	public string nome_chiave = "Iron Key";
	public GUISkin guiskin;
	public GameObject dooropen;

	private int open = 0;
	private int go = 0;
	private int show = 0;
	private int tipotesto = 0;

	private float pp;
	private string testo = "";
	private string text = "";

	public SimpleDictionary SaveData = new SimpleDictionary();
	
	public void  Update (){
		
		if (Input.GetMouseButtonDown(0)){
		RaycastHit hit;
		if (Physics.Raycast (Camera.main.ScreenPointToRay (Input.mousePosition), out hit, 1.8f) && hit.collider == this.gameObject.collider){
		SaveData.Load ("ctrl.ini");
		if (SaveData.Get(keyid) == "1" && open == 0){
		// The "ff" flag stops a second visit from spending the key again. For "nokey" the count
		// still drops, but no flag is set.
		if (SaveData.Get(keyid + "ff") != "1"){
		@global.keys --;	
		if (keyid != "nokey"){
		SaveData.Set((keyid + "ff"), "1");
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
		dooropen.SetActive(true);
		audio.Play ();
		transform.position = new Vector3(-100000, -100000,-100000);			
		}
		if (open == 0){
		tipotesto = 0;
		show = 180;
		}
		}
		}
		
		return;
	}
	
	public void  FixedUpdate (){
	
		if (tipotesto == 0){
			testo = "I need a key to open this door.";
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
			tipotesto = 99;
			dooropen.SetActive(true);
			transform.position = new Vector3(-100000, -100000,-100000);						
		}
	}
}
