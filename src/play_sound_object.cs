/*
 * When the main camera enters this collider, it records keyid as "1" in ctrl.ini and plays the
 * AudioSource on target. fatto stops any repeat once playback starts, and Main destroys this
 * object when the flag is already stored.
 */
using System;
using UnityEngine;

[Serializable]
public class play_sound_object : MonoBehaviour
{
	public GameObject target;

	private int fatto;

	public string keyid;

	public SimpleDictionary Config;

	public play_sound_object()
	{
		keyid = string.Empty;
		Config = new SimpleDictionary();
	}

	public virtual void Update()
	{
		if (fatto == 0 && GetComponent<Collider>().bounds.Contains(Camera.main.transform.position))
		{
			Config.Load("ctrl.ini");
			Config.Set(keyid, "1");
			Config.Save("ctrl.ini");
			PlayRandom();
		}
	}

	public virtual void onDestroy()
	{
		UnityEngine.Object.Destroy(gameObject);
	}

	public virtual void PlayRandom()
	{
		// While target is already playing, fatto stays 0, so Update rewrites the flag on each
		// frame until playback can start.
		if (!target.GetComponent<AudioSource>().isPlaying)
		{
			target.GetComponent<AudioSource>().Play();
			fatto = 1;
		}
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
