/*
 * Stores "1" under keyid in ctrl.ini on the first Update. Main sets fatto when the key is already
 * "1", which skips that write.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable()]
public class add_keyid_create : MonoBehaviour
{
	private int fatto;

	public string keyid = "";

	public SimpleDictionary Config = new SimpleDictionary();

	public virtual void Update()
	{
		if (fatto == 0)
		{
			Config.Load("ctrl.ini");
			Config.Set(keyid, "1");
			Config.Save("ctrl.ini");
			fatto = 1;
		}
	}

	public virtual void Main()
	{
		Config.Load("ctrl.ini");
		if (Config.Get(keyid) == "1")
		{
			fatto = 1;
		}
	}
}
