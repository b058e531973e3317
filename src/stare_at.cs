/*
 * Fires once the main camera has stayed inside this collider for time consecutive frames, 180 by
 * default. It then records keyid in ctrl.ini, plays a sound, swaps the active states of deact and
 * act, and moves itself away. Main skips straight to that swap when the flag is already stored.
 */
using System;
using UnityEngine;

[Serializable]
public class stare_at : MonoBehaviour
{
	public GameObject act;

	public GameObject deact;

	public int time;

	private int tt;

	public string keyid;

	public SimpleDictionary Config;

	private int fatto;

	public stare_at()
	{
		time = 180;
		keyid = string.Empty;
		Config = new SimpleDictionary();
	}

	public virtual void Start()
	{
		tt = time;
	}

	public virtual void Update()
	{
		if (fatto == 0)
		{
			if (GetComponent<Collider>().bounds.Contains(Camera.main.transform.position))
			{
				tt--;
			}
			else if (tt > 0)
			{
				// Leaving the bounds restores the full count, so the frames must be consecutive;
				// with time = 180, leaving at 100 frames starts the count over.
				tt = time;
			}
		}
		if (tt <= 0 && fatto == 0)
		{
			Config.Load("ctrl.ini");
			Config.Set(keyid, "1");
			Config.Save("ctrl.ini");
			GetComponent<AudioSource>().Play();
			onDestroy();
		}
	}

	public virtual void onDestroy()
	{
		// Setting fatto first stops the counting and keeps the trigger from firing a second time.
		fatto = 1;
		deact.SetActive(false);
		act.SetActive(true);
		transform.position = new Vector3(-10000f, -10000f, -10000f);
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
