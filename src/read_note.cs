/*
 * Shows a note when its collider is clicked from at most 1.8 units away. The joined testo lines
 * are drawn over Background while the camera's and player's cursor, look and motor components are
 * disabled. The next mouse release anywhere closes the note and re-enables them. show goes 0
 * (closed), 1 (just opened), 2 (open).
 */
using System;
using System.Runtime.CompilerServices;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class read_note : MonoBehaviour
{
	private GameObject cm;
	public GUISkin guiskin;
	public Texture Background;
	public int texw;
	public int texh;
	private int show;
	private int tw = Screen.width;
	private float th = Screen.height / 1.2f;
	public string[] testo;
	private string text = string.Empty;

	public virtual void Start()
	{
		cm = GameObject.FindWithTag("Player");
		foreach (string s in testo)
		{
			// Each line gets a trailing "\n", so {"a","b"} becomes "a\nb\n".
			text = RuntimeServices.op_Addition(text, RuntimeServices.op_Addition(s, "\n"));
		}
	}

	public virtual void Update()
	{
		if (Input.GetMouseButtonUp(0))
		{
			RaycastHit hit = default(RaycastHit);
			if (Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit, 1.8f))
			{
				if (hit.collider == gameObject.collider)
				{
					if (show == 0)
					{
						show = 1;
						RuntimeServices.SetProperty(Camera.main.GetComponent("cursor_cs"), "enabled", false);
						RuntimeServices.SetProperty(Camera.main.GetComponent("MouseLook"), "enabled", false);
						RuntimeServices.SetProperty(cm.GetComponent("CharacterMotor"), "enabled", false);
						RuntimeServices.SetProperty(cm.GetComponent("MouseLook"), "enabled", false);
						audio.Play();
					}
				}
			}

			// This is checked after the opening branch on the same release. Opening leaves show at
			// 1, so the same click cannot also close the note.
			if (show == 2)
			{
				show = 0;
				RuntimeServices.SetProperty(Camera.main.GetComponent("cursor_cs"), "enabled", true);
				RuntimeServices.SetProperty(Camera.main.GetComponent("MouseLook"), "enabled", true);
				RuntimeServices.SetProperty(cm.GetComponent("CharacterMotor"), "enabled", true);
				RuntimeServices.SetProperty(cm.GetComponent("MouseLook"), "enabled", true);
			}
		}

		// Promoting 1 to 2 at the end of the frame arms the next release to close the note.
		if (show == 1)
		{
			show = 2;
		}
	}

	public virtual void OnGUI()
	{
		if (show > 0)
		{
			// This uses integer division. On 1920x1080 with texw 800 and texh 600, the texture is
			// drawn at (560, 240).
			GUI.DrawTexture(new Rect((Screen.width / 2) - (texw / 2), (Screen.height / 2) - (texh / 2), texw, texh), Background, ScaleMode.StretchToFill);
			GUI.skin = guiskin;
			// Alignment is changed on the skin's shared label style, so it is put back to
			// UpperLeft after drawing.
			GUI.skin.label.alignment = TextAnchor.MiddleCenter;
			GUI.color = Color.white;
			GUI.Label(new Rect((Screen.width / 2) - (220), (Screen.height / 2) - (180), 440, 360), text);
			GUI.skin.label.alignment = TextAnchor.UpperLeft;
		}
	}

	public virtual void Main()
	{
	}
}
