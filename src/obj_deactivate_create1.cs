/*
 * On its first Update, saves keyid as "1" in ctrl.ini and deactivates TargetObject, and fatto
 * stops this from repeating every frame. Main deactivates TargetObject straight away when the flag
 * is already saved.
 */
using System;
using UnityEngine;

[Serializable]
public class obj_deactivate_create1 : MonoBehaviour
{
	public GameObject TargetObject;
	public string keyid = string.Empty;
	public SimpleDictionary Config = new SimpleDictionary();
	private int fatto;

	public virtual void Update()
	{
		if (fatto == 0)
		{
			Config.Load("ctrl.ini");
			Config.Set(keyid, "1");
			Config.Save("ctrl.ini");
			onDestroy();
		}
	}

	public virtual void onDestroy()
	{
		fatto = 1;
		TargetObject.SetActive(false);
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
