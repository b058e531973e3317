/*
 * One-shot trigger. The first frame the main camera's position lies inside this object's collider
 * bounds, "1" is stored under keyid in ctrl.ini and the object is destroyed. Main destroys it up
 * front when that key is already "1".
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;
using UnityScript.Lang;

[Serializable()]
public class add_keyid : MonoBehaviour
{
	private int fatto;

	public string keyid = "";

	public SimpleDictionary Config = new SimpleDictionary();

	public virtual void Update()
	{
		if (fatto == 0)
		{
			if (collider.bounds.Contains(Camera.main.transform.position))
			{
				Config.Load("ctrl.ini");
				Config.Set(keyid, "1");
				Config.Save("ctrl.ini");
				fatto = 1;
				onDestroy();
			}
		}
	}

	public virtual void onDestroy()
	{
		UnityEngine.Object.Destroy(gameObject);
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
