/*
 * Drains the flashlight battery and drives the light and HUD. F toggles @global.lucecam when
 * @global.hailaluce is 1. Update copies lucecam onto luce.enabled except while flick runs, because
 * isflick hands the light to that coroutine. While the light is on, FixedUpdate counts decrease
 * down, takes one of 7 battery units at zero and sets intensity by level. It also starts flick at
 * level 1 or at random. OnGUI draws tex indexed by battery plus the @global.vita percentage.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityScript.Lang;
using Boo.Lang.Runtime;

[Serializable()]
public class battery_level : MonoBehaviour
{
	public GUISkin guiskin;

	public Texture[] tex;

	public int texw;

	public int texh;

	public Light luce;

	/// <summary>
	/// Physics steps per battery unit while the light is on. Start copies it into cou, which resets
	/// decrease after each drain, so with 100 a full battery lasts 700 lit steps.
	/// </summary>
	public int decrease = 100;

	private int cou;

	private int isflick;

	/// <summary>
	/// The intensity per level set here differs from the table FixedUpdate uses after a drain; for
	/// example, level 5 gives 0.8 here and 0.95 there.
	/// </summary>
	public virtual void Start()
	{
		cou = decrease;
		if (@global.battery == 7)
		{
			luce.intensity = 1f;
		}
		if (@global.battery == 6)
		{
			luce.intensity = 0.9f;
		}
		if (@global.battery == 5)
		{
			luce.intensity = 0.8f;
		}
		if (@global.battery == 4)
		{
			luce.intensity = 0.65f;
		}
		if (@global.battery == 3)
		{
			luce.intensity = 0.5f;
		}
		if (@global.battery == 2)
		{
			luce.intensity = 0.35f;
		}
		if (@global.battery == 1)
		{
			luce.intensity = 0.15f;
		}
		if (@global.battery == 0)
		{
			luce.intensity = 0f;
		}
	}

	public virtual void Update()
	{
		if (Input.GetKeyDown(KeyCode.F))
		{
			if (@global.hailaluce == 1)
			{
				if (@global.lucecam == 0)
				{
					@global.lucecam = 1;
				}
				else
				{
					@global.lucecam = 0;
				}
			}
		}
		if (isflick == 0)
		{
			if (@global.lucecam == 0)
			{
				luce.enabled = false;
			}
			else
			{
				luce.enabled = true;
			}
		}
	}

	public virtual void FixedUpdate()
	{
		if (@global.lucecam == 1)
		{
			decrease--;
			if (decrease <= 0)
			{
				// The battery stops at 0, and further countdowns just keep intensity at 0.
				if (@global.battery > 0)
				{
					@global.battery--;
				}
				if (@global.battery == 7)
				{
					luce.intensity = 1f;
				}
				if (@global.battery == 6)
				{
					luce.intensity = 1f;
				}
				if (@global.battery == 5)
				{
					luce.intensity = 0.95f;
				}
				if (@global.battery == 4)
				{
					luce.intensity = 0.85f;
				}
				if (@global.battery == 3)
				{
					luce.intensity = 0.7f;
				}
				if (@global.battery == 2)
				{
					luce.intensity = 0.65f;
				}
				// Reaching level 1 starts a flicker as a low-battery warning.
				if (@global.battery == 1)
				{
					luce.intensity = 0.35f;
					StartCoroutine_Auto(flick());
				}
				if (@global.battery == 0)
				{
					luce.intensity = 0f;
				}
				decrease = cou;
			}
			// Range(0, 10000) returns 0 to 9999, so only 0 and 1 pass: a 2 in 10000 chance per lit
			// step of a random flicker.
			if (UnityEngine.Random.Range(0, 10000) < 2)
			{
				StartCoroutine_Auto(flick());
			}
		}
	}

	public virtual void OnGUI()
	{
		// Clamps @global.vita at 0 before it is displayed.
		if (@global.vita < 0)
		{
			@global.vita = 0;
		}
		GUI.skin = guiskin;
		// The battery icon draws at 40% opacity, or 20% with the light off, and full opacity is
		// restored for the vita label. tex needs an entry for every level from 0 through 7.
		Color color = GUI.color;
		color.a = 0.4f;
		GUI.color = color;
		if (@global.lucecam == 0)
		{
			Color color2 = GUI.color;
			color2.a = 0.2f;
			GUI.color = color2;
		}
		if (@global.hailaluce == 1)
		{
			GUI.DrawTexture(new Rect((Screen.width - 200), 55f, texw, texh), tex[@global.battery], ScaleMode.StretchToFill);
		}
		Color color3 = GUI.color;
		color3.a = 1f;
		GUI.color = color3;
		GUI.Label(new Rect((Screen.width - 165), 120f, 200f, 100f), RuntimeServices.op_Addition(UnityBuiltins.parseInt(@global.vita).ToString(), "%"));
	}

	/// <summary>
	/// Switches luce off for 0.1 to 3 seconds, then toggles it with shrinking gaps down to 0.05
	/// seconds. It ends with the light on and clears isflick, so Update takes control again.
	/// </summary>
	public virtual IEnumerator flick()
	{
		isflick = 1;
		luce.enabled = false;
		yield return new WaitForSeconds(UnityEngine.Random.Range(0.1f, 3f));
		luce.enabled = true;
		yield return new WaitForSeconds(UnityEngine.Random.Range(0.3f, 0.8f));
		luce.enabled = false;
		yield return new WaitForSeconds(UnityEngine.Random.Range(0.3f, 1.5f));
		luce.enabled = true;
		yield return new WaitForSeconds(0.6f);
		luce.enabled = false;
		yield return new WaitForSeconds(0.1f);
		luce.enabled = true;
		yield return new WaitForSeconds(0.1f);
		luce.enabled = false;
		yield return new WaitForSeconds(0.1f);
		luce.enabled = true;
		yield return new WaitForSeconds(0.1f);
		luce.enabled = false;
		yield return new WaitForSeconds(0.1f);
		luce.enabled = true;
		yield return new WaitForSeconds(0.05f);
		luce.enabled = false;
		yield return new WaitForSeconds(0.05f);
		luce.enabled = true;
		yield return new WaitForSeconds(0.05f);
		luce.enabled = false;
		yield return new WaitForSeconds(0.05f);
		luce.enabled = true;
		isflick = 0;
	}

	public virtual void Main()
	{
	}
}
