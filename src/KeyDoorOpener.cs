/*
 * Opens a door when the player clicks it from within 1.8 units and the settings file marks keyid
 * as held. A key is consumed only on the first opening, and that opening is recorded under keyid
 * plus "ff". On opening, the remaining key count is saved under "nkspp", act and deact are
 * swapped, dooropen is enabled, the sound plays and this object is moved far away. Messages are
 * typed one character per FixedUpdate, held for a countdown and drawn by OnGUI. Main restores the
 * opened state from the saved flag.
 */
using System;
using UnityEngine;

[Serializable]
public class KeyDoorOpener : UnityEngine.MonoBehaviour {
	public string keyid = string.Empty;
	public string nome_chiave = "Iron Key";
	public GUISkin guiskin;
	public GameObject dooropen;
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
				// The open == 0 test keeps a second click from consuming another key.
				if (Settings.Get(keyid) == "1" && open == 0)
				{
					// The "ff" flag marks a key already spent here, so reloading never charges it
					// twice. With keyid "nokey" the count still drops but no flag is saved.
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
				// The show <= 0 test blocks retriggering while a message is still on screen.
				// Clearing text and pp restarts the typing effect.
				if (open == 1 && show <= 0)
				{
					text = string.Empty;
					pp = 0;
					Settings.Load("ctrl.ini");
					Settings.Set("nkspp", @global.keys.ToString());
					Settings.Save("ctrl.ini");
					go = 1;
					show = 180;
					dooropen.SetActive(true);
					act.SetActive(true);
					deact.SetActive(false);
					audio.Play();
					// Moving the object far off means later raycasts can no longer hit its
					// collider.
					transform.position = new Vector3(-100000, -100000, -100000);
				}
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
		// tipotesto selects the message. Main sets 99, which matches no case, so testo keeps its
		// last value.
		if (tipotesto == 0)
		{
			testo = "I need a key to open this door.";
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
			tipotesto = 99;
			dooropen.SetActive(true);
			act.SetActive(true);
			deact.SetActive(false);
			transform.position = new Vector3(-100000, -100000, -100000);
		}
	}
}
