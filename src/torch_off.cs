/*
 * While the main camera is inside this collider it stores keyid as "1" in ctrl.ini and sets
 * @global.lucecam to 0. Main destroys the object when the flag is already saved.
 */
using System;
using UnityEngine;

[Serializable]
public class torch_off : MonoBehaviour
{
	private int fatto;

	public string keyid;

	public SimpleDictionary Config;

	public torch_off()
	{
		keyid = string.Empty;
		Config = new SimpleDictionary();
	}

	public virtual void Update()
	{
		// Update never sets fatto, so these steps repeat on every frame while the camera stays
		// inside.
		if (fatto == 0 && GetComponent<Collider>().bounds.Contains(Camera.main.transform.position))
		{
			Config.Load("ctrl.ini");
			Config.Set(keyid, "1");
			Config.Save("ctrl.ini");
			@global.lucecam = 0;
		}
	}

	public virtual void onDestroy()
	{
		fatto = 1;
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
