/*
 * Reloads ctrl.ini on every frame until the ev3qqq flag is "1", then activates ke1 and stops
 * checking.
 */
using System;
using UnityEngine;

[Serializable]
public class palace_f4_activ : MonoBehaviour
{
	public GameObject ke1;

	public SimpleDictionary Config;

	private int fatto;

	public palace_f4_activ()
	{
		Config = new SimpleDictionary();
	}

	public virtual void Update()
	{
		if (fatto == 0)
		{
			Config.Load("ctrl.ini");
			if (Config.Get("ev3qqq") == "1")
			{
				ke1.SetActive(true);
				fatto = 1;
			}
		}
	}

	public virtual void Main()
	{
		Config.Load("ctrl.ini");
	}
}
