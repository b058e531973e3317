/*
 * Draws a button for save file save[1].ini and restores that game when it is pressed. load copies
 * the file to ctrl.ini in the data folder, reads it into d and parses player stats into static
 * fields of global. Two frames later Update calls pos_cam, which switches cameras, passes the
 * saved camera pose to CamSetLocation and loads the saved level. The shared flag global.loadvis
 * hides the slot buttons while a load runs.
 */
using System;
using UnityEngine;
using System.IO;
using UnityScript.Lang;
using Boo.Lang;
using Boo.Lang.Runtime;

[Serializable]
public class load_game1 : MonoBehaviour
{
	public GUISkin guiskin;
	public GUISkin guiskin_small;
	public SimpleDictionary d = new SimpleDictionary();
	string lev = string.Empty;
	Vector3 pos;
	Quaternion rot;
	int cursave = 1;
	string data = string.Empty;
	/// <summary>
	/// A value of 0 means idle and lets OnGUI draw the button; load sets it to 1 and Update counts
	/// up from there.
	/// </summary>
	int ss;
	public GameObject cam_o;
	public GameObject cam_n;
	public virtual void Start()
	{
		// Apart from load, only Main loads a file into d here, so the label shows saved text only
		// if Main ran before Start.
		data = d.Get("data");
	}
	
	public virtual void load()
	{
		// This is set first so OnGUI stops drawing the button, which blocks a second load while
		// this one runs.
		global.loadvis = 1;
		d.Load(RuntimeServices.op_Addition(RuntimeServices.op_Addition("save[", cursave.ToString()), "].ini"));
		// File.Copy below does not overwrite, so an old ctrl.ini is removed first; a missing
		// ctrl.ini is not an error.
		File.Delete(RuntimeServices.op_Addition(Application.dataPath, "/ctrl.ini"));
		File.Copy(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(Application.dataPath, "/save["), cursave.ToString()), "].ini"), RuntimeServices.op_Addition(Application.dataPath, "/ctrl.ini"));
		//-----------------------------------------------
		d.Load("ctrl.ini");
		//vita//
		// Single.Parse throws on a missing or non-numeric value and uses the current culture,
		// which affects the decimal separator. A bad entry stops the load at this point.
		global.vita = System.Single.Parse(d.Get("egrf"));
		//batteria//
		// The int cast truncates toward zero, so "3.7" becomes 3 and "-0.5" becomes 0.
		global.battery = (int)System.Single.Parse(d.Get("bttek"));
		//luce_camera//
		global.lucecam = (int)System.Single.Parse(d.Get("lccmam"));
		//hai_luce//
		global.hailaluce = (int)System.Single.Parse(d.Get("hllcma"));
		//pala
		global.pala = (int)System.Single.Parse(d.Get("plsfgt"));
		//pot
		global.phot = (int)System.Single.Parse(d.Get("pohtpk"));
		//chiavi
		global.keys = (int)System.Single.Parse(d.Get("nkscp"));
		// Negative key counts are clamped, so "-2" gives 0.
		if (global.keys<=0)
		{
			global.keys = 0;
		}
		ss = 1;
	}
	
	public virtual void Update()
	{
		if (ss>0)
		{
			ss += 1;
		}
		// The counter is set to 1 in OnGUI and becomes 2 and then 3 on the next two Updates, so
		// pos_cam runs once; after that ss only grows past 3.
		if (ss==3)
		{
			pos_cam();
		}
	}
	
	public virtual void pos_cam()
	{
		string posText = d.Get("cmp");
		string rotText = d.Get("cmr");
		string levelText = d.Get("cml");
		cam_o.SetActive(false);
		cam_n.SetActive(true);
		Vector3 cp = this.parseVector3(posText);
		Quaternion cr = this.parseQuaternion(rotText);
		// The component and its properties are looked up by name at run time, so a rename fails
		// only here; if no object is tagged Player, this line throws.
		object camSetLocation = GameObject.FindWithTag("Player").GetComponent("CamSetLocation");
		RuntimeServices.SetProperty(camSetLocation, "CamNextLocation", cp);
		// Only the yaw of the stored rotation is kept, and any tilt is dropped.
		RuntimeServices.SetProperty(camSetLocation, "CamNextRotation", Quaternion.Euler(0, cr.eulerAngles.y, 0));
		AutoFade.LoadLevel(levelText, 1, 2, Color.black);
	}
	
	public virtual void OnGUI()
	{
		if (ss==0 && global.loadvis==0 && global.canclick==0)
		{
			GUI.skin = guiskin;
			if (GUI.Button(new Rect(Screen.width-600, 350, 500, 40), "SAVE SLOT 2 :  " + data) && data!="empty")
			{
				load();
			}
		}
	}
	
	public virtual Vector3 parseVector3(string sourceString)
	{
		Vector3 vector = new Vector3();
		// Drops the first and last characters, so "(1.5, 2, 3)" gives "1.5, 2, 3", then splits on
		// commas; a string under two characters makes Substring throw.
		string temp = sourceString.Substring(1, sourceString.Length - 2);
		UnityScript.Lang.Array temp_array = temp.Split(new char[]{','});
		vector.x = (RuntimeServices.UnboxSingle(UnityRuntimeServices.Invoke(typeof(UnityBuiltins), "parseFloat", new object[]{temp_array[0]}, typeof(MonoBehaviour))));
		vector.y = (RuntimeServices.UnboxSingle(UnityRuntimeServices.Invoke(typeof(UnityBuiltins), "parseFloat", new object[]{temp_array[1]}, typeof(MonoBehaviour))));
		vector.z = (RuntimeServices.UnboxSingle(UnityRuntimeServices.Invoke(typeof(UnityBuiltins), "parseFloat", new object[]{temp_array[2]}, typeof(MonoBehaviour))));
		return vector;
	}
	
	public virtual Quaternion parseQuaternion(string sourceString)
	{
		Quaternion temp_quat = new Quaternion();
		// The four parts become x, y, z and w exactly as given, with no normalising.
		string temp = sourceString.Substring(1, sourceString.Length - 2);
		UnityScript.Lang.Array temp_array = temp.Split(new char[]{','});
		temp_quat.x = (RuntimeServices.UnboxSingle(UnityRuntimeServices.Invoke(typeof(UnityBuiltins), "parseFloat", new object[]{temp_array[0]}, typeof(MonoBehaviour))));
		temp_quat.y = (RuntimeServices.UnboxSingle(UnityRuntimeServices.Invoke(typeof(UnityBuiltins), "parseFloat", new object[]{temp_array[1]}, typeof(MonoBehaviour))));
		temp_quat.z = (RuntimeServices.UnboxSingle(UnityRuntimeServices.Invoke(typeof(UnityBuiltins), "parseFloat", new object[]{temp_array[2]}, typeof(MonoBehaviour))));
		temp_quat.w = (RuntimeServices.UnboxSingle(UnityRuntimeServices.Invoke(typeof(UnityBuiltins), "parseFloat", new object[]{temp_array[3]}, typeof(MonoBehaviour))));
		return temp_quat;
	}
	
	public virtual void Main()
	{
		d.Load("save[1].ini");
	}
}
