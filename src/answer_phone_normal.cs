/*
 * A phone answered by holding the left mouse button on its own collider within 1.5 units. On the
 * first such hit it spawns pick at the phone's position and rotation, stores "1" under keyid in
 * ctrl.ini and plays call1 once.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable()]
public class answer_phone_normal : MonoBehaviour
{
	public string keyid = "";

	public AudioClip call1;

	public GameObject pick;

	public SimpleDictionary Config = new SimpleDictionary();

	private int fatto;

	public virtual void Update()
	{
		if (Input.GetMouseButton(0))
		{
			RaycastHit raycastHit = default(RaycastHit);
			if (Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out raycastHit, 1.5f) && raycastHit.collider == gameObject.collider)
			{
				Config.Load("ctrl.ini");
				if (fatto == 0)
				{
					UnityEngine.Object.Instantiate(pick, transform.position, transform.rotation);
					Config.Load("ctrl.ini");
					Config.Set(keyid, "1");
					Config.Save("ctrl.ini");
					audio.clip = call1;
					audio.loop = false;
					audio.Play();
					fatto = 1;
				}
			}
		}
		// fatto is 2 only after Main found keyid already "1". It stops the audio and moves to 1,
		// so an earlier answer cannot be replayed by clicking.
		if (fatto == 2)
		{
			audio.Stop();
			audio.loop = false;
			fatto = 1;
		}
	}

	public virtual void Main()
	{
		Config.Load("ctrl.ini");
		if (Config.Get(keyid) == "1")
		{
			fatto = 2;
		}
	}
}
