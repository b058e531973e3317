using System;
using UnityEngine;
using System.IO;
using UnityScript.Lang;
using Boo.Lang;
using Boo.Lang.Runtime;

/// <summary>
/// One save slot: a button that copies save[3].ini over the working file ctrl.ini and restores the
/// player state and position from it.
/// </summary>
[Serializable]
public class load_game3 : MonoBehaviour
{
	public GUISkin guiskin;
	public GUISkin guiskin_small;
	public SimpleDictionary d = new SimpleDictionary();
	string lev = string.Empty;
	Vector3 pos;
	Quaternion rot;
	int cursave = 3;
	string data = string.Empty;
	int ss;
	public GameObject cam_o;
	public GameObject cam_n;
	public virtual void Start()
	{
		// The button label shows this value. The value "empty" makes the button do nothing when
		// clicked.
		data = d.Get("data");
	}
	
	/// <summary>
	/// The order matters. Later steps read ctrl.ini, so the copy must finish before it is loaded.
	/// </summary>
	public virtual void load()
	{
		// Any nonzero loadvis hides every slot button, because each one needs loadvis==0. This
		// blocks a second load while this one runs.
		global.loadvis = 1;
		int save = 3;
		d.Load(new string(RuntimeServices.op_Addition(RuntimeServices.op_Addition("save[", save.ToString()), "].ini").ToCharArray()));
		// File.Copy throws if the target exists, so the old ctrl.ini is removed first. Delete does
		// not throw when the file is absent.
		File.Delete(new string(RuntimeServices.op_Addition(Application.dataPath, "/ctrl.ini").ToCharArray()));
		File.Copy(new string(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(Application.dataPath, "/save["), save.ToString()), "].ini").ToCharArray()), new string(RuntimeServices.op_Addition(Application.dataPath, "/ctrl.ini").ToCharArray()));
		//-----------------------------------------------
		d.Load("ctrl.ini");
		//vita//
		string lifeText = d.Get("egrf");
		float life = 0;
		// Single.Parse throws on a missing or non-numeric value and uses the current culture,
		// which affects the decimal separator. A bad entry stops the load at this point.
		life = System.Single.Parse(lifeText);
		global.vita = life;
		//batteria//
		string batteryText = d.Get("bttek");
		float batteryValue = 0;
		batteryValue = System.Single.Parse(batteryText);
		// The int cast truncates toward zero, so "3.7" becomes 3 and "-0.5" becomes 0.
		global.battery = ((int)batteryValue);
		//luce_camera//
		string cameraLightText = d.Get("lccmam");
		float cameraLight = 0;
		cameraLight = System.Single.Parse(cameraLightText);
		global.lucecam = ((int)cameraLight);
		//hai_luce//
		string hasLightText = d.Get("hllcma");
		float hasLight = 0;
		hasLight = System.Single.Parse(hasLightText);
		global.hailaluce = ((int)hasLight);
		//pala
		string shovelText = d.Get("plsfgt");
		float shovel = 0;
		shovel = System.Single.Parse(shovelText);
		global.pala = ((int)shovel);
		//pot
		string photoText = d.Get("pohtpk");
		float photo = 0;
		photo = System.Single.Parse(photoText);
		global.phot = ((int)photo);
		//chiavi
		string keysText = d.Get("nkscp");
		float keyCount = 0;
		keyCount = System.Single.Parse(keysText);
		global.keys = ((int)keyCount);
		// The key count is clamped so it is never negative. For example, "-2" becomes 0.
		if (global.keys<=0)
		{
			global.keys = 0;
		}
		// This starts the frame counter. Update runs pos_cam when the counter reaches 3, two
		// frames later.
		ss = 1;
	}
	
	public virtual void Update()
	{
		// Once started, the counter only grows. So pos_cam runs exactly once, and OnGUI stays
		// hidden because it needs ss==0.
		if (ss>0)
		{
			ss += 1;
		}
		if (ss==3)
		{
			pos_cam();
		}
	}
	
	public virtual void pos_cam()
	{
		string Cap = string.Empty;
		string Car = string.Empty;
		string Cal = string.Empty;
		Cap = d.Get("cmp");
		Car = d.Get("cmr");
		Cal = d.Get("cml");
		cam_o.SetActive(false);
		cam_n.SetActive(true);
		Vector3 cp = this.parseVector3(Cap);
		Quaternion cr = this.parseQuaternion(Car);
		object autoFade = null;
		autoFade = GameObject.FindWithTag("Player").GetComponent("CamSetLocation");
		RuntimeServices.SetProperty(autoFade, "CamNextLocation", cp);
		// Only the yaw of the stored rotation is kept, and any tilt is dropped.
		RuntimeServices.SetProperty(autoFade, "CamNextRotation", Quaternion.Euler(0, cr.eulerAngles.y, 0));
		// The fade and the level change start only after the camera target is set above.
		AutoFade.LoadLevel(Cal, 1, 2, Color.black);
	}
	
	public virtual void OnGUI()
	{
		if (ss==0 && global.loadvis==0 && global.canclick==0)
		{
			GUI.skin = guiskin;
			// GUI.Button is evaluated first, so the button is drawn even when data is "empty".
			if (GUI.Button(new Rect(Screen.width-600, 450, 500, 40), "SAVE SLOT 4 :  " + data) && data!="empty")
			{
				load();
			}
		}
	}
	
	public virtual Vector3 parseVector3(string sourceString)
	{
		Vector3 vector;
		vector = new Vector3();
		UnityScript.Lang.Array temp_array = null;
		temp_array = new UnityScript.Lang.Array();
		string temp = null;
		// This strips the first and last characters, such as the brackets, before splitting. For
		// example, "(1.0,2.0,3.0)" becomes "1.0,2.0,3.0". It needs at least three comma-separated
		// parts.
		temp = sourceString.Substring(1, sourceString.Length - 2);
		temp_array = ((UnityScript.Lang.Array)(temp.Split(new char[]{','})));
		vector.x = (RuntimeServices.UnboxSingle(UnityRuntimeServices.Invoke(typeof(UnityBuiltins), "parseFloat", new object[]{temp_array[0]}, typeof(MonoBehaviour))));
		vector.y = (RuntimeServices.UnboxSingle(UnityRuntimeServices.Invoke(typeof(UnityBuiltins), "parseFloat", new object[]{temp_array[1]}, typeof(MonoBehaviour))));
		vector.z = (RuntimeServices.UnboxSingle(UnityRuntimeServices.Invoke(typeof(UnityBuiltins), "parseFloat", new object[]{temp_array[2]}, typeof(MonoBehaviour))));
		return vector;
	}
	
	public virtual Quaternion parseQuaternion(string sourceString)
	{
		Quaternion temp_quat;
		temp_quat = new Quaternion();
		UnityScript.Lang.Array temp_array = null;
		temp_array = new UnityScript.Lang.Array();
		string temp = null;
		// Same format as parseVector3, but four parts are needed, read in the order x, y, z, w.
		temp = sourceString.Substring(1, sourceString.Length - 2);
		temp_array = ((UnityScript.Lang.Array)(temp.Split(new char[]{','})));
		temp_quat.x = (RuntimeServices.UnboxSingle(UnityRuntimeServices.Invoke(typeof(UnityBuiltins), "parseFloat", new object[]{temp_array[0]}, typeof(MonoBehaviour))));
		temp_quat.y = (RuntimeServices.UnboxSingle(UnityRuntimeServices.Invoke(typeof(UnityBuiltins), "parseFloat", new object[]{temp_array[1]}, typeof(MonoBehaviour))));
		temp_quat.z = (RuntimeServices.UnboxSingle(UnityRuntimeServices.Invoke(typeof(UnityBuiltins), "parseFloat", new object[]{temp_array[2]}, typeof(MonoBehaviour))));
		temp_quat.w = (RuntimeServices.UnboxSingle(UnityRuntimeServices.Invoke(typeof(UnityBuiltins), "parseFloat", new object[]{temp_array[3]}, typeof(MonoBehaviour))));
		return temp_quat;
	}
	
	public virtual void Main()
	{
		d.Load("save[3].ini");
	}
}
