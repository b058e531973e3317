/*
 * A clickable pickup: clicking its collider from at most 1.7 units away saves keyid as "1" in
 * ctrl.ini, plays its sound and types testo one character per fixed step at the bottom of the
 * screen. onDestroy only sets dex and moves the object far away, so its sound and label keep
 * running. Update destroys it once the countdown in show reaches zero.
 */
using System;
using System.Runtime.CompilerServices;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class pickup : MonoBehaviour
{
	public string keyid = string.Empty;
	public GUISkin guiskin;
	public SimpleDictionary Config = new SimpleDictionary();
	private float show;
	private int dex;
	private float pp;
	public string testo = string.Empty;
	private string text = string.Empty;

	public virtual void Update()
	{
		if (dex == 1)
		{
			if (!(show > 0))
			{
				UnityEngine.Object.Destroy(gameObject);
			}
		}
		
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
					// show counts the fixed steps left after the whole of testo is shown. A
					// 10-character testo is typed over 10 steps and then held for 180 more.
					show = 180;
					audio.Play();
				}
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
