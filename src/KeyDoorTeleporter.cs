/*
 * Does the same key check as the door opener, but teleports the player instead of opening a door.
 * A keyid of "nokey" opens without a key and shows "Loading...". After a successful click, a load
 * screen is spawned and the countdown starts. Once show falls to 80, while vita is above zero,
 * FixedUpdate hands the target position and rotation to the player's CamSetLocation component by
 * late-bound property sets. It then starts a faded load of level. Main marks the door open and
 * picks the loading message when the saved "ff" flag exists.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class KeyDoorTeleporter : UnityEngine.MonoBehaviour {
	public string keyid = string.Empty;
	public string nome_chiave = "Iron Key";
	public GUISkin guiskin;
	public Vector3 location;
	public int cameraRotationX;
	public int cameraRotationY;
	public int cameraRotationZ;
	public string level = string.Empty;
	public GameObject loadscreen;
	private int open;
	private int go;
	private int show;
	private int tipotesto;
	private float pp;
	private string testo = string.Empty;
	private string text = string.Empty;
	public GameObject act;
	public GameObject deact;
	public SimpleDictionary Settings = new SimpleDictionary();
	public virtual void Update()
	{
		if (UnityEngine.Input.GetMouseButtonDown(0))
		{
			RaycastHit infoOpenDoor = default(RaycastHit);
			if (Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out infoOpenDoor, 1.8f) && infoOpenDoor.collider == gameObject.collider)
			{
				Settings.Load("ctrl.ini");
				// Setting open here makes the check below fail, so "nokey" never spends a key.
				if (keyid == "nokey")
				{
					open = 1;
					tipotesto = 1;
				}
				if (Settings.Get(keyid) == "1" && open == 0)
				{
					if (Settings.Get(keyid + "ff") != "1")
					{
						@global.keys--;
						if (keyid != "nokey")
						{
							Settings.Set(keyid + "ff", "1");
							tipotesto = 2;
						}
						Settings.Save("ctrl.ini");
					}
					open = 1;
				}
				if (open == 1 && show <= 0)
				{
					text = string.Empty;
					pp = 0;
					Settings.Load("ctrl.ini");
					Settings.Set("nkspp", @global.keys.ToString());
					Settings.Save("ctrl.ini");
					go = 1;
					show = 180;
					Instantiate(loadscreen, transform.position, transform.rotation);
					audio.Play();
					act.SetActive(true);
					deact.SetActive(false);
				}
				// open is still 0 only when no key is held, so the refusal message is shown.
				if (open == 0)
				{
					tipotesto = 0;
					show = 180;
				}
			}
		}
	}
	public virtual void FixedUpdate()
	{
		if (tipotesto == 0)
		{
			testo = "I need a key to open this door.";
		}
		if (tipotesto == 1)
		{
			testo = "Loading...";
		}
		if (tipotesto == 2)
		{
			testo = "Door open with: " + nome_chiave + ".";
		}
		if (show > 0)
		{
			if (pp >= testo.Length)
			{
				show--;
			}
		}
		if (show <= 0)
		{
			text = string.Empty;
			pp = 0;
		}
		if (show > 0)
		{
			if (pp < testo.Length)
			{
				text += testo[(int)pp];
			}
			pp++;
		}
		// This holds on every fixed step once show reaches 80, so the properties are set and
		// LoadLevel is called again on each step. Example: "Loading..." has 10 characters, so it
		// types for 10 steps and then counts down 100 steps before this fires.
		if (show <= 80 && @global.vita > 0 && go == 1)
		{
			// The component is fetched by name and returned as object, so its properties are set
			// through Boo's runtime binding.
			object camSetLocation = GameObject.FindWithTag("Player").GetComponent("CamSetLocation");
			RuntimeServices.SetProperty(camSetLocation, "CamNextLocation", location);
			RuntimeServices.SetProperty(camSetLocation, "CamNextRotation", Quaternion.Euler(cameraRotationX, cameraRotationY, cameraRotationZ));
			AutoFade.LoadLevel(level, 1, 2, Color.black);
		}
	}
	public virtual void OnGUI()
	{
		if (show > 0 || go == 1)
		{
			GUI.skin = guiskin;
			GUI.Label(new Rect(100, Screen.height - 90, Screen.width - 100, Screen.height - 30), text);
		}
	}
	public virtual void Main()
	{
		Settings.Load("ctrl.ini");
		if (Settings.Get(keyid + "ff") == "1")
		{
			open = 1;
			tipotesto = 1;
		}
	}
}
