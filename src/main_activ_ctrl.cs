/*
 * Polls ctrl.ini on a fixed-step timer and turns on scene objects and a @global value from stored
 * flags. The ksksh1 flag activates phonesh1, kccgry1 swaps tombold for tombvolo and its sound, and
 * shpalcgy sets @global.pala to 1. Nothing is ever switched back when a flag is not "1".
 */
using System;
using UnityEngine;

[Serializable]
public class main_activ_ctrl : MonoBehaviour
{
	public GameObject phonesh1;

	public GameObject tombvolo;

	public GameObject tombvolosnd;

	public GameObject tombold;

	public SimpleDictionary Config;

	private int cc;

	public main_activ_ctrl()
	{
		Config = new SimpleDictionary();
		// Starting above 60 makes the very first FixedUpdate read the file.
		cc = 200;
	}

	public virtual void FixedUpdate()
	{
		if (cc > 60)
		{
			Config.Load("ctrl.ini");
			if (Config.Get("ksksh1") == "1")
			{
				phonesh1.SetActive(true);
			}
			if (Config.Get("kccgry1") == "1")
			{
				tombvolo.SetActive(true);
				tombvolosnd.SetActive(true);
				tombold.SetActive(false);
			}
			if (Config.Get("shpalcgy") == "1")
			{
				@global.pala = 1;
			}
			// After the reset cc is incremented to 1, so the file is read again when cc reaches
			// 61, once every 61 fixed steps.
			cc = 0;
		}
		cc++;
	}

	public virtual void Main()
	{
		Config.Load("ctrl.ini");
	}
}
