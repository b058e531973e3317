/*
 * Clicking this collider from at most 1.8 units away types testo at the bottom of the screen, one
 * character per fixed step, then keeps it up for 180 more steps. Clicks while the text is showing
 * are ignored.
 */
using System;
using System.Runtime.CompilerServices;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class say_text : MonoBehaviour
{
	public GUISkin guiskin;
	private int show;
	private float pp;
	public string testo = string.Empty;
	private string text = string.Empty;

	public virtual void Update()
	{
		if (Input.GetMouseButtonDown(0))
		{
			RaycastHit hit = default(RaycastHit);
			if (Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit, 1.8f))
			{
				if (hit.collider == gameObject.collider)
				{
					if (show <= 0)
					{
						text = string.Empty;
						pp = 0;
						show = 180;
					}
				}
			}
		}
	}

	public virtual void FixedUpdate()
	{
		if (show > 0)
		{
			if (!(pp < testo.Length))
			{
				show--;
			}
		}
		// Clearing text and pp once show hits zero lets the next click start again from the first
		// character.
		if (show <= 0)
		{
			text = string.Empty;
			pp = 0;
		}
		if (show > 0)
		{
			if (!(pp >= testo.Length))
			{
				text = RuntimeServices.op_Addition(text, testo[(int) pp]);
			}
			pp += 1;
		}
	}

	public virtual void OnGUI()
	{
		if (show > 0)
		{
			GUI.skin = guiskin;
			GUI.Label(new Rect(100, Screen.height - 90, Screen.width - 100, Screen.height - 30), text);
		}
	}
	
	public virtual void Main()
	{
	}
}
