/*
 * When the main camera enters this collider, each Rigidbody in objs gets a push, the keyid flag is
 * saved to ctrl.ini, and two sounds play. With maincam off every object shares the inspector
 * direction dir. Main calls onDestroy when the flag is already stored, which moves the trigger
 * away and, if destroy_after is set, destroys objs.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class throwto : MonoBehaviour
{
	public GameObject[] objs;

	public Vector3 dir;

	public bool maincam;

	public bool destroy_after;

	public int iforce;

	public AudioSource audio1;

	public AudioSource audio2;

	public string keyid;

	public SimpleDictionary Config;

	private int fatto;

	public throwto()
	{
		iforce = 500;
		keyid = string.Empty;
		Config = new SimpleDictionary();
	}

	public virtual void Update()
	{
		if (fatto == 0)
		{
			int index;
			if (GetComponent<Collider>().bounds.Contains(Camera.main.transform.position))
			{
				for (index = 0; index < objs.Length; index++)
				{
					if (maincam)
					{
						// With maincam set, each object is pushed from where it is toward the camera.
						dir = Camera.main.transform.position - objs[index].transform.position;
					}
					// Each object gets iforce (default 500) along a unit vector.
					dir = dir.normalized;
					// AddForce uses its default force mode here; dir (0, 3, 4) normalizes to (0,
					// 0.6, 0.8) and becomes (0, 300, 400) at iforce 500.
					objs[index].GetComponent<Rigidbody>().AddForce(dir * iforce);
				}
				Config.Load("ctrl.ini");
				Config.Set(keyid, "1");
				Config.Save("ctrl.ini");
				// Setting fatto after the loop makes the push happen on one frame only.
				fatto = 1;
				audio1.Play();
				audio2.Play();
			}
		}
	}

	public virtual void onDestroy()
	{
		fatto = 1;
		transform.position = new Vector3(-999f, -999f, -999f);
		if (destroy_after)
		{
			for (int index = 0; index < objs.Length; index++)
			{
				UnityEngine.Object.Destroy(objs[index]);
			}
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
