/*
 * Pushes this object's rigidbody with random forces once global.thingcrazy has been seen as 1,
 * until the keyid_stop flag in ctrl.ini reads "1". Start checks that flag once. With update_check
 * set, FixedUpdate rechecks it on about one fixed step in ten.
 */
using System;
using UnityEngine;

[Serializable]
public class random_force_continue_if : MonoBehaviour
{
	private Vector3 dir;
	public int iforce = 500;
	public bool update_check;
	public string keyid_go = string.Empty;
	public string keyid_stop = "nokeyid";
	public SimpleDictionary Config = new SimpleDictionary();
	private int stop;
	private int cc;
	private int go;

	public virtual void Start()
	{
		Config.Load("ctrl.ini");
		if (Config.Get(keyid_stop) == "1")
		{
			stop = 1;
		}
	}

	public virtual void FixedUpdate()
	{
		if (update_check == true)
		{
			if (UnityEngine.Random.Range(0, 10) < 1)
			{
				Config.Load("ctrl.ini");
				if (Config.Get(keyid_stop) == "1")
				{
					stop = 1;
				}
			}
		}
		if (stop == 0)
		{
			// The float is truncated to an int, so the test below passes only when cc is 0, which
			// happens about once every ten steps.
			cc = (int) UnityEngine.Random.Range(0f, 10f);
			if (!(cc >= 0.1f))
			{
				if (go == 0)
				{
					if (global.thingcrazy == 1)
					{
						go = 1;
					}
				}
				if (go == 1)
				{
					// Integer Range excludes its maximum, so each axis is -1 or 0 and force lies
					// in [-iforce, iforce-1]. For example, (-1,0,-1) times 300 gives
					// (-300,0,-300).
					dir = new Vector3(UnityEngine.Random.Range(-1, 1), UnityEngine.Random.Range(-1, 1), UnityEngine.Random.Range(-1, 1));
					int force = UnityEngine.Random.Range(-iforce, iforce);
					gameObject.rigidbody.AddForce(dir * force);
				}
			}
		}
	}

	public virtual void Main()
	{
	}
}
