// The commands a person types: frames N, walk NAME, click NAME, press KEY, hold KEY, release KEY,
// button TEXT. The one who moves is the main camera's root object: the Player once a game runs.
using System;
using System.Linq;
using UnityEngine;

public static class Host
{
	static Vector3 center = new Vector3(Screen.width / 2, Screen.height / 2, 0);

	public static void Run(string line)
	{
		string[] words = line.Trim().Split(' ', 2);
		string arg = words.Length > 1 ? words[1].Trim() : "";
		switch (words[0])
		{
			case "": break;
			case "frames": Engine.Frames(int.Parse(arg)); break;
			case "walk": Walk(arg); break;
			case "click": Click(arg); break;
			case "press": Press(Key(arg)); break;
			case "hold": Engine.Press(Key(arg)); Engine.Frame(); break;
			case "release": Engine.Release(Key(arg)); Engine.Frame(); break;
			case "button": Button(arg); break;
			default: throw new ArgumentException("unknown command: " + words[0]);
		}
	}

	static KeyCode Key(string name) { return Enum.Parse<KeyCode>(name, true); }

	static Collider Find(string name)
	{
		var go = (GameObject)UnityEngine.Object.FindObjectsOfType(typeof(GameObject)).FirstOrDefault(o => o.name == name);
		if (go == null || go.collider == null) throw new ArgumentException("nothing to reach named " + name);
		return go.collider;
	}

	/// <summary>Moves so that the camera stands in the object's collider.</summary>
	public static void Walk(string name)
	{
		Transform cam = Camera.main.transform;
		cam.root.position += Find(name).bounds.center - cam.position;
		Engine.Frame();
	}

	/// <summary>Steps in front of the object, looks at it and clicks the left button.</summary>
	public static void Click(string name)
	{
		Bounds b = Find(name).bounds;
		Transform cam = Camera.main.transform;
		Vector3 d = b.center - cam.position;
		d.y = 0;
		d = d.magnitude < 0.001f ? new Vector3(0, 0, 1) : d.normalized;
		float reach = Math.Min(Math.Abs(d.x) < 0.001f ? 1000 : b.extents.x / Math.Abs(d.x), Math.Abs(d.z) < 0.001f ? 1000 : b.extents.z / Math.Abs(d.z));
		Vector3 stand = b.center - d * (reach + 0.8f);
		cam.root.rotation = Quaternion.LookRotation(d);
		cam.root.position += stand - cam.position;
		Input.mousePosition = center;
		Engine.Press(KeyCode.Mouse0);
		Engine.Frame();
		Engine.Release(KeyCode.Mouse0);
		Engine.Frames(1);
	}

	public static void Press(KeyCode key)
	{
		Engine.Press(key);
		Engine.Frame();
		Engine.Release(key);
	}

	/// <summary>Clicks the button, toggle or slider drawn last frame whose text starts with text.</summary>
	public static void Button(string text)
	{
		GUIRecord r = Engine.gui.FirstOrDefault(x => x.kind != "Label" && x.kind != "DrawTexture" && x.text.StartsWith(text));
		if (r == null) throw new ArgumentException("no control reads " + text);
		Input.mousePosition = new Vector3(r.rect.x + r.rect.width / 2, Screen.height - r.rect.y - r.rect.height / 2, 0);
		Press(KeyCode.Mouse0);
		Input.mousePosition = center;
		Engine.Frames(1);
	}
}
