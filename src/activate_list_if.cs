/*
 * Activates every GameObject in objs once the Config value under getkeyid is "1". Main loads
 * ctrl.ini and activates them at once when it already is. Otherwise Update activates them the
 * first frame the check passes, and fatto stops it from repeating.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Boo.Lang.Runtime;
using UnityScript.Lang;

[Serializable()]
public class activate_list_if : MonoBehaviour
{
	public GameObject[] objs;

	public string getkeyid = "";

	public SimpleDictionary Config = new SimpleDictionary();

	private int fatto;

	public bool doublecheck;

	public virtual void Update()
	{
		if (fatto == 0 && Config.Get(getkeyid) == "1")
		{
			for (int i = 0; i < objs.Length; i++)
			{
				objs[i].SetActive(true);
			}
			fatto = 1;
		}
	}

	public virtual IEnumerator onDestroy()
	{
		fatto = 1;
		for (int i = 0; i < objs.Length; i++)
		{
			objs[i].SetActive(true);
		}
		// When doublecheck is set, the same objects are activated a second time one second later,
		// so the coroutine must be started with StartCoroutine for that delay to run.
		if (doublecheck)
		{
			yield return new WaitForSeconds(1f);
			for (int i = 0; i < objs.Length; i++)
			{
				objs[i].SetActive(true);
			}
		}
	}

	public virtual void Main()
	{
		Config.Load("ctrl.ini");
		if (Config.Get(getkeyid) == "1")
		{
			StartCoroutine_Auto(onDestroy());
		}
	}
}
