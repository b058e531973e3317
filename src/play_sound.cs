/*
 * Plays a random clip once the main camera enters this object's collider and records keyid as "1"
 * in ctrl.ini. When the clip ends the object is moved far out of the scene, and Main does the same
 * move at once if the flag is already stored.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class play_sound : MonoBehaviour
{
	public AudioClip[] sounds;

	private int fatto;

	public string keyid;

	public SimpleDictionary Config;

	public play_sound()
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
		if (fatto == 1 && !GetComponent<AudioSource>().isPlaying)
		{
			onDestroy();
		}
	}

	public virtual void onDestroy()
	{
		// Moving the object this far away leaves the camera outside its bounds, so the trigger
		// cannot fire again.
		transform.position = new Vector3(-100000f, -100000f, -100000f);
	}

	public virtual void PlayRandom()
	{
		if (!GetComponent<AudioSource>().isPlaying)
		{
			// The integer Random.Range excludes its upper bound, so any index from 0 to length - 1
			// can be picked.
			GetComponent<AudioSource>().clip = sounds[UnityEngine.Random.Range(0, Extensions.get_length(sounds))];
			GetComponent<AudioSource>().Play();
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
