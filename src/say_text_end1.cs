/*
 * Types a fixed closing line mid-screen as soon as the scene runs, one character per fixed step,
 * then holds it for 2200 more steps before clearing it.
 */
using System;
using System.Runtime.CompilerServices;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class say_text_end1 : MonoBehaviour
{
	public GUISkin guiskin;
	private int show = 2200;
	private float pp;
	private string testo = string.Empty;
	private string text = string.Empty;
	public SimpleDictionary Config = new SimpleDictionary();
	private int sec;

	public virtual void Start()
	{
		Config.Load("ctrl.ini");
		testo = "\t\t\t\t\t\tSo I died.\n                                                                                                                        \n        And from now on...     \nI am hidden in the shadows.\n\n[10]";
	}

	public virtual void FixedUpdate()
	{
		if (show > 0)
		{
			if (!(pp < testo.Length))
			{
				show = show - 1;
			}
		}

		// Once show reaches zero the label is emptied for good, because only the field initializer
		// gives show a positive value.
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
			// Alignment is set on the shared skin style for centred text and restored to UpperLeft
			// afterwards.
			GUI.skin.label.alignment = TextAnchor.MiddleCenter;
			GUI.color = Color.white;
			GUI.Label(new Rect((Screen.width / 2) - (600), (Screen.height / 2) - (400), 1200, 1000), text);
			GUI.skin.label.alignment = TextAnchor.UpperLeft;
		}
	}

	public virtual void Main()
	{
	}
}
