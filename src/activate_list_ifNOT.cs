/*
 * Inverse of activate_list_if: objs are activated once when the Config value under getkeyid is
 * anything other than "1", either from Main after loading ctrl.ini or on the first Update that
 * sees it.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;
using UnityScript.Lang;

[Serializable()]
public class activate_list_ifNOT : MonoBehaviour
{
	public GameObject[] objs;

	public string getkeyid = "";

	public SimpleDictionary Config = new SimpleDictionary();

	private int fatto;

	public virtual void Update()
	{
		if (fatto == 0 && Config.Get(getkeyid) != "1")
		{
			for (int i = 0; i < objs.Length; i++)
			{
				objs[i].SetActive(true);
			}
			fatto = 1;
		}
	}

	/// <summary>
	/// Sets fatto first so Update's check cannot activate the list again.
	/// </summary>
	public virtual void onDestroy()
	{
		fatto = 1;
		for (int i = 0; i < objs.Length; i++)
		{
			objs[i].SetActive(true);
		}
	}

	public virtual void Main()
	{
		Config.Load("ctrl.ini");
		if (Config.Get(getkeyid) != "1")
		{
			onDestroy();
		}
	}
}
