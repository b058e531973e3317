/*
 * Builds and draws an item inventory from flags stored in ctrl.ini. Each Tab press makes Update
 * reload the file and fill a list of item keys for every flag equal to "1". While Tab is held,
 * OnGUI walks that list and draws an icon and a description for each entry, in up to two columns.
 * The photon core and key entries also show counts read from @global.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class inventory : MonoBehaviour
{
	public SimpleDictionary Config;

	public GUISkin guiskin;

	public Texture[] item;

	/// <summary>
	/// Entries start at index 1 and index 0 is never written; c ends one past the last filled slot.
	/// </summary>
	private string[] list;

	private int c;

	public inventory()
	{
		Config = new SimpleDictionary();
		c = 1;
	}

	public virtual void Update()
	{
		if (Input.GetKeyDown(KeyCode.Tab))
		{
			Config.Load("ctrl.ini");
			// A new 200-slot array is made on each press; at most twelve entries are written
			// (eleven flag checks plus keys), so slots 1 to 12 at most.
			list = new string[200];
			c = 1;
			if (Config.Get("lpilfh") == "1")
			{
				list[c] = "torcia";
				c++;
			}
			if (Config.Get("wrngswh") == "1")
			{
				list[c] = "anello_nuz";
				c++;
			}
			if (Config.Get("wddrngf") == "1")
			{
				list[c] = "anello_nuzf";
				c++;
			}
			if (Config.Get("shpalcgy") == "1")
			{
				list[c] = "shovel";
				c++;
			}
			if (Config.Get("jugfcom") == "1")
			{
				list[c] = "reagent";
				c++;
			}
			// Any one of these four flags is enough, and all four together still add only one
			// photon entry.
			if (Config.Get("pht1cr") == "1" || Config.Get("pht2ct") == "1" || Config.Get("pht3lb") == "1" || Config.Get("pht4br") == "1")
			{
				list[c] = "phot";
				c++;
			}
			if (Config.Get("e01vvsm") == "1")
			{
				list[c] = "ev01";
				c++;
			}
			if (Config.Get("e2ugrh1") == "1")
			{
				list[c] = "ev02";
				c++;
			}
			if (Config.Get("ev3qqq") == "1")
			{
				list[c] = "ev03";
				c++;
			}
			if (Config.Get("e4vsh2qq") == "1")
			{
				list[c] = "ev04";
				c++;
			}
			if (Config.Get("e05cdv") == "1")
			{
				list[c] = "ev05";
				c++;
			}
			// The keys entry is added on every press whatever the flags, so the list always has at
			// least one entry.
			list[c] = "keys";
			c++;
		}
	}

	public virtual void OnGUI()
	{
		if (Input.GetKey(KeyCode.Tab))
		{
			GUI.skin = guiskin;
			int index = 1;
			int offset = 0;
			int row = 0;
			index = 1;
			// The loop runs up to and including c, whose slot was never filled by the last press,
			// so no branch matches there.
			for (; index <= c; index++)
			{
				if (list[index] == "torcia")
				{
					// Each entry draws a 48 px icon with its label 90 px to the right and 8 px
					// lower, and rows are 55 px apart; the third row (row 2) puts its icon at y =
					// 150 + 2 * 55 = 260. Icon slots used: item[0] flashlight, item[1] both rings,
					// item[2] every evidence entry, item[3] keys, item[4] shovel, item[5] reagent,
					// item[6] photon cores, so item needs at least seven textures.
					GUI.DrawTexture(new Rect(Screen.width / 5 + offset, 150 + row * 55, 48f, 48f), item[0]);
					GUI.Label(new Rect(Screen.width / 5 + offset + 90, 158 + row * 55, 500f, 44f), "A Flashlight.");
					row++;
				}
				if (list[index] == "anello_nuz")
				{
					GUI.DrawTexture(new Rect(Screen.width / 5 + offset, 150 + row * 55, 48f, 48f), item[1]);
					GUI.Label(new Rect(Screen.width / 5 + offset + 90, 158 + row * 55, 500f, 44f), "A Wedding ring found on a corpse in an old and abandoned house.");
					row++;
				}
				if (list[index] == "anello_nuzf")
				{
					GUI.DrawTexture(new Rect(Screen.width / 5 + offset, 150 + row * 55, 48f, 48f), item[1]);
					GUI.Label(new Rect(Screen.width / 5 + offset + 90, 158 + row * 55, 500f, 44f), "A Wedding ring found on a corpse in the Aywood forest.");
					row++;
				}
				if (list[index] == "shovel")
				{
					GUI.DrawTexture(new Rect(Screen.width / 5 + offset, 150 + row * 55, 48f, 48f), item[4]);
					GUI.Label(new Rect(Screen.width / 5 + offset + 90, 158 + row * 55, 500f, 44f), "A Shovel.");
					row++;
				}
				if (list[index] == "reagent")
				{
					GUI.DrawTexture(new Rect(Screen.width / 5 + offset, 150 + row * 55, 48f, 48f), item[5]);
					GUI.Label(new Rect(Screen.width / 5 + offset + 90, 158 + row * 55, 500f, 44f), "A Chemical Reagent.");
					row++;
				}
				if (list[index] == "phot")
				{
					GUI.DrawTexture(new Rect(Screen.width / 5 + offset, 150 + row * 55, 48f, 48f), item[6]);
					GUI.Label(new Rect(Screen.width / 5 + offset + 90, 158 + row * 55, 500f, 44f), RuntimeServices.op_Addition(RuntimeServices.op_Addition("I have ", @global.phot.ToString()), " Photon core(s)."));
					row++;
				}
				if (list[index] == "ev01")
				{
					GUI.DrawTexture(new Rect(Screen.width / 5 + offset, 150 + row * 55, 48f, 48f), item[2]);
					GUI.Label(new Rect(Screen.width / 5 + offset + 90, 158 + row * 55, 500f, 44f), "Evidence 01: The disappearance of M. Jefferson is not the only one that occurred here.");
					row++;
				}
				if (list[index] == "ev02")
				{
					GUI.DrawTexture(new Rect(Screen.width / 5 + offset, 150 + row * 55, 48f, 48f), item[2]);
					GUI.Label(new Rect(Screen.width / 5 + offset + 90, 158 + row * 55, 500f, 44f), "Evidence 02: There is blood in the basement, I have the feeling that someone is still alive.");
					row++;
				}
				if (list[index] == "ev03")
				{
					GUI.DrawTexture(new Rect(Screen.width / 5 + offset, 150 + row * 55, 48f, 48f), item[2]);
					GUI.Label(new Rect(Screen.width / 5 + offset + 90, 158 + row * 55, 500f, 44f), "Evidence 03: The 3° floor of the palace is all upside down.");
					row++;
				}
				if (list[index] == "ev04")
				{
					GUI.DrawTexture(new Rect(Screen.width / 5 + offset, 150 + row * 55, 48f, 48f), item[2]);
					GUI.Label(new Rect(Screen.width / 5 + offset + 90, 158 + row * 55, 500f, 44f), "Evidence 04: Someone here was killed or sacrified in the old shack.");
					row++;
				}
				if (list[index] == "ev05")
				{
					GUI.DrawTexture(new Rect(Screen.width / 5 + offset, 150 + row * 55, 48f, 48f), item[2]);
					GUI.Label(new Rect(Screen.width / 5 + offset + 90, 158 + row * 55, 500f, 44f), "Evidence 05: I found an unidentified charred corpse in the subway.");
					row++;
				}
				if (list[index] == "keys")
				{
					GUI.DrawTexture(new Rect(Screen.width / 5 + offset, 150 + row * 55, 48f, 48f), item[3]);
					GUI.Label(new Rect(Screen.width / 5 + offset + 90, 158 + row * 55, 500f, 44f), RuntimeServices.op_Addition(RuntimeServices.op_Addition("I have ", @global.keys.ToString()), " key(s)."));
					row++;
				}
				// Once nine rows are drawn (row reaches 9), drawing shifts right by a third of the
				// screen and restarts at row 0. The offset == 0 test allows only one shift, so
				// later entries keep stacking down the second column.
				if (row > 8 && offset == 0)
				{
					offset += Screen.width / 3;
					row = 0;
				}
			}
		}
	}

	public virtual void Main()
	{
	}
}
