/*
 * When the main camera enters this object's collider bounds, saves keyid as "1" in ctrl.ini,
 * deactivates newo and destroys this object. Main does the same if that flag is already saved.
 */
using System;
using UnityEngine;

[Serializable]
public class obj_deactivate : MonoBehaviour
{
	public GameObject newo;
	public string keyid = string.Empty;
	public SimpleDictionary Config = new SimpleDictionary();
	private int fatto;

	public virtual void Update()
	{
		// fatto stops the check after the first trigger, because Destroy only takes effect at the
		// end of the frame.
		if (fatto == 0)
		{
			if (collider.bounds.Contains(Camera.main.transform.position))
			{
				Config.Load("ctrl.ini");
				Config.Set(keyid, "1");
				Config.Save("ctrl.ini");
				onDestroy();
			}
		}
	}

	public virtual void onDestroy()
	{
		fatto = 1;
		newo.SetActive(false);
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
