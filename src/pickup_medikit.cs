/*
 * A medikit pickup: clicking its collider within 1.7 units saves keyid as "1" in ctrl.ini, plays
 * its sound, types testo at the bottom of the screen and starts a gradual heal. onDestroy moves
 * the object to (-1000,-1000,-1000) so that its sound and label keep going.
 */
using System;
using System.Runtime.CompilerServices;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class pickup_medikit : MonoBehaviour
{
	public string keyid = string.Empty;
	public GUISkin guiskin;
	public SimpleDictionary Config = new SimpleDictionary();
	private float show;
	private int dex;
	private float pp;
	public string testo = "Medic kit +50%";
	private string text = string.Empty;
	private int laif;
	private int vai;

	public virtual void Update()
	{
		if (Config.Get(keyid) == "1")
		{
			onDestroy();
		}

		if (Input.GetMouseButton(0))
		{
			RaycastHit hit = default(RaycastHit);
			if (Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit, 1.7f))
			{
				if (hit.collider == gameObject.collider)
				{
					Config.Load("ctrl.ini");
					Config.Set(keyid, "1");
					Config.Save("ctrl.ini");
					onDestroy();
					show = 180;
					vai = 1;
					audio.Play();
				}
			}
		}

		// vai starts the heal: global.vita rises by one point per Update until laif reaches 50, so
		// it gains 50 points over 50 frames.
		if (vai == 1)
		{
			if (laif < 50)
			{
				global.vita += 1;
				laif++;
			}
		}
	}

	public virtual void FixedUpdate()
	{
		if (!(show <= 0))
		{
			if (!(pp < testo.Length))
			{
				show = show - 1;
			}
		}

		if (!(show <= 0))
		{
			if (!(pp >= testo.Length))
			{
				text = RuntimeServices.op_Addition(text, testo[(int) pp]);
			}
			pp += 1;
		}
	}

	public virtual void onDestroy()
	{
		dex = 1;
		transform.position = new Vector3(-1000, -1000, -1000);
	}

	public virtual void OnGUI()
	{
		if (!(show <= 0))
		{
			GUI.skin = guiskin;
			GUI.Label(new Rect(100, Screen.height - 90, Screen.width - 100, Screen.height - 30), text);
		}
	}

	public virtual void Main()
	{
		Config.Load("ctrl.ini");
		if (Config.Get(keyid) == "1")
		{
			onDestroy();
		}
	}
}
