/*
 * Offers five save slots after this object's collider is clicked within 1.7 units. The click reads
 * each slot file's data entry to label the buttons, sets global.is_saving, and hands input to the
 * GUI by disabling the camera and player control components. Escape re-enables them and clears
 * is_saving 0.1 s later through fin. Choosing a slot writes the camera pose, scene name, global
 * values and a timestamp into ctrl.ini, then copies ctrl.ini over that slot's file.
 */
using System;
using System.Collections;
using UnityEngine;


[Serializable]
public class save_game : MonoBehaviour
{

	public GUISkin guiskin;
	public SimpleDictionary store =  new SimpleDictionary();

	/// <summary>
	/// Counts down, in physics steps, how long the "Game saved." label stays up. save sets it to
	/// 120, which is 2.4 s at a 0.02 s fixed step.
	/// </summary>
	private float show = 0;
	private int clicked = 0;
	/// <summary>
	/// Slot index 0 to 4: button SAVE n sets n-1 and writes save[n-1].ini.
	/// </summary>
	private int cursave = 0;
	private GameObject cm;

	private string data0 = "";
	private string data1 = "";
	private string data2 = "";
	private string data3 = "";
	private string data4 = "";

	void Start()
	{
		cm = GameObject.FindWithTag("Player");
	}

	void FixedUpdate() 
	{
		if(show > 0) show -= 1;
	}

	void Update() 
	{
		// Escape acts only while the slot list is open, so it does not re-enable the controls at
		// other times.
		if(Input.GetKeyDown(KeyCode.Escape)){
			if(clicked == 1){
			clicked = 0;
			StartCoroutine(fin());


			((Behaviour)Camera.main.GetComponent("cursor_cs")).enabled = true;
			((Behaviour)Camera.main.GetComponent("MouseLook")).enabled = true;
			((Behaviour)cm.GetComponent("CharacterMotor")).enabled = true;
			((Behaviour)cm.GetComponent("MouseLook")).enabled = true; 
			}
		}

		if (Input.GetMouseButtonDown(0)){


			RaycastHit hit;
		    if (Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit, 1.7f)) {
		        if (hit.collider == this.gameObject.collider) {
		           clicked = 1;

		           //Save data actual read
					store.Load("save[0].ini");
					// The same store is reloaded for each slot. Each data field then holds the
					// timestamp that slot last saved, shown after its button label.
					data0 = store.Get("data");

					store.Load("save[1].ini");
					data1 = store.Get("data");

					store.Load("save[2].ini");
					data2 = store.Get("data");

					store.Load("save[3].ini");
					data3 = store.Get("data");

					store.Load("save[4].ini");
					data4 = store.Get("data");

					global.is_saving = 1;

					Screen.showCursor = true;
					((Behaviour)Camera.main.GetComponent("cursor_cs")).enabled = false;
					((Behaviour)Camera.main.GetComponent("MouseLook")).enabled = false;
					((Behaviour)cm.GetComponent("CharacterMotor")).enabled = false;
					((Behaviour)cm.GetComponent("MouseLook")).enabled = false;
		        }
		    }
		}
	}

	void OnGUI() 
	{
	    if (show > 0) {
	    	GUI.skin = guiskin;
	    	GUI.Label(new Rect(100, Screen.height-90, Screen.width-100, Screen.height-30), "Game saved.");
	    	}

	    if (clicked == 1){

	    	GUI.skin = guiskin;
	    	// The five buttons are 700 wide and centred, starting at y 300 and spaced 50 pixels
	    	// apart.
	    	if (GUI.Button(new Rect((Screen.width/2) - 350, 300, 700, 40), "SAVE 1:  " + data0)) 
	    	{
	    		cursave = 0;
	    		save();
	    		}

	    	GUI.skin = guiskin;
	    	if (GUI.Button(new Rect((Screen.width/2) - 350, 350, 700, 40), "SAVE 2:  " + data1)) 
	    	{
	    		cursave = 1;
	    		save();
	    		}

	    	GUI.skin = guiskin;
	    	if (GUI.Button(new Rect((Screen.width/2) - 350, 400, 700, 40), "SAVE 3:  " + data2)) 
	    	{
	    		cursave = 2;
	    		save();
	    		}

	    	GUI.skin = guiskin;
	    	if (GUI.Button(new Rect((Screen.width/2) - 350, 450, 700, 40), "SAVE 4:  " + data3)) 
	    	{
	    		cursave = 3;
	    		save();
	    		}

	    	GUI.skin = guiskin;
	    	if (GUI.Button(new Rect((Screen.width/2) - 350, 500, 700, 40), "SAVE 5:  " + data4)) 
	    	{
	    		cursave = 4;
	    		save();
	    		}

	    	}
	}



	/// <summary>
	/// cursave must be set before this call. Loading ctrl.ini first means the new keys are written
	/// into the current settings file. The delete before the copy is needed because File.Copy will
	/// not overwrite an existing slot file.
	/// </summary>
	public void save()
	{
		store.Load("ctrl.ini");

		//normal camera pos and rot read and write
		store.Set("cmp", Camera.main.transform.position.ToString());
		store.Set("cmr", Camera.main.transform.rotation.ToString());
		store.Set("cml", Application.loadedLevelName);

		store.Set("egrf", global.vita.ToString());
		store.Set("bttek", global.battery.ToString());
		store.Set("lccmam", global.lucecam.ToString());
		store.Set("hllcma", global.hailaluce.ToString());
		store.Set("plsfgt", global.pala.ToString());
		store.Set("pohtpk", global.phot.ToString());
		store.Set("nkscp", global.keys.ToString());
		store.Set("data", System.DateTime.Now.ToString());

		store.Save("ctrl.ini");




		System.IO.File.Delete(Application.dataPath + "/save["+cursave.ToString()+"].ini");
		System.IO.File.Copy(Application.dataPath + "/ctrl.ini",Application.dataPath + "/save["+cursave.ToString()+"].ini");

		show = 120;
		clicked = 0;

		((Behaviour)Camera.main.GetComponent("cursor_cs")).enabled = true;
		((Behaviour)Camera.main.GetComponent("MouseLook")).enabled = true;
		((Behaviour)cm.GetComponent("CharacterMotor")).enabled = true;
		((Behaviour)cm.GetComponent("MouseLook")).enabled = true;
		
		global.is_saving = 0;
		audio.Play();
	}

    /// <summary>
    /// Delays clearing is_saving by 0.1 s of scaled time after escape closes the list.
    /// </summary>
    public IEnumerator fin() 
    {
        yield return new WaitForSeconds(0.1f);
        global.is_saving = 0;
    }

	public void Main()
	{
		store.Load("ctrl.ini");

	}
}
