/*
 * Charges @global.battery while the left mouse button is held on this object's collider within 2
 * units, only when @global.hailaluce is 1. Update tracks the hold in click. FixedUpdate adds
 * charge and types out a status line one character per step. OnGUI shows that line near the bottom
 * of the screen while click is 1.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;

[Serializable()]
public class battery_charge : MonoBehaviour
{
	public GUISkin guiskin;

	private float pp;

	public string testo = ("Charging battery... ");

	private string text = "";

	private int click;

	/// <summary>
	/// Physics steps left until the next charge unit. It starts at 70, so the first unit arrives
	/// sooner than later ones, which wait 100 steps each.
	/// </summary>
	private int ch = 70;

	public virtual void Update()
	{
		if (Input.GetMouseButton(0))
		{
			RaycastHit raycastHit = default(RaycastHit);
			if (Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out raycastHit, 2f))
			{
				if (raycastHit.collider == gameObject.collider)
				{
					if (@global.hailaluce == 1)
					{
						if (click == 0 && @global.battery < 7)
						{
							audio.Play();
						}
						click = 1;
					}
				}
				else
				{
					// Aiming at another collider resets the typing and stops the sound. A ray that
					// hits nothing leaves the state as it is.
					text = "";
					pp = 0f;
					click = 0;
					audio.Stop();
				}
			}
		}
		else
		{
			text = "";
			pp = 0f;
			click = 0;
			audio.Stop();
		}
	}

	public virtual void FixedUpdate()
	{
		if (@global.battery < 7)
		{
			if (click == 1)
			{
				ch--;
				if (ch <= 0)
				{
					@global.battery++;
					ch = 100;
				}
			}
			// The capacity is 7 units, so battery 3 gives "Charging battery... 3/7".
			testo = RuntimeServices.op_Addition(RuntimeServices.op_Addition("Charging battery... ", @global.battery), "/7");
			// Once the previous line has fully typed out (pp at or past its length), text switches
			// straight to the new count instead of retyping it.
			if (testo != text && pp >= testo.Length)
			{
				text = RuntimeServices.op_Addition(RuntimeServices.op_Addition("Charging battery... ", @global.battery), "/7");
			}
		}
		if (@global.battery == 7)
		{
			if (testo != "Battery is full.")
			{
				testo = "Battery is full.";
				text = "";
				pp = 0f;
				audio.Stop();
			}
		}
		// Typewriter effect. pp counts held steps and keeps growing past the end of testo, which
		// lets the check above detect a finished line.
		if (click == 1)
		{
			if (pp < testo.Length)
			{
				text = RuntimeServices.op_Addition(text, (object)testo[(int)pp]);
			}
			pp += 1f;
		}
	}

	public virtual void OnGUI()
	{
		if (click == 1)
		{
			GUI.skin = guiskin;
			GUI.Label(new Rect(100f, (Screen.height - 90), (Screen.width - 100), (Screen.height - 30)), text);
		}
	}

	public virtual void Main()
	{
	}
}
