/*
 * Activates every object in objs once the setting getkeyid reads "1" or "2". Main loads the file
 * and may activate them at once. Update reads the loaded values without reloading the file, and
 * fatto makes it activate them only once.
 */
using System;
using UnityEngine;

[Serializable]
public class KeyUnlockedObjects : UnityEngine.MonoBehaviour {
	public GameObject[] objs;
	public string getkeyid = string.Empty;
	public SimpleDictionary Settings = new SimpleDictionary();
	private int fatto;
	public virtual void Update()
	{
		if (fatto == 0)
		{
			if (Settings.Get(getkeyid) == "1" || Settings.Get(getkeyid) == "2")
			{
				for (int i = 0; i < objs.Length; i++)
				{
					objs[i].SetActive(true);
				}
				fatto = 1;
			}
		}
	}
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
		Settings.Load("ctrl.ini");
		if (Settings.Get(getkeyid) == "1" || Settings.Get(getkeyid) == "2")
		{
			onDestroy();
		}
	}
}
