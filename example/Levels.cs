// The two levels, built in code from the game's real scripts with blank placeholder art and the
// inspector values those scripts need. This is the part a Unity scene file plays in the real game.
using System;
using System.Linq;
using Boo.Lang.Runtime;
using UnityEngine;

public static class Levels
{
	/// <summary>Where new_game puts the player in level1.</summary>
	public static readonly Vector3 start = new Vector3(93.34491f, 44.33214f, 41.57707f);

	/// <summary>
	/// Register must run before Engine.LoadLevel("menu"), because loading a name that was never
	/// registered only reports a script error and builds nothing. Application.loadedLevel is the
	/// registration order, so "menu" is 0 and "level1" is 1.
	/// </summary>
	public static void Register()
	{
		Engine.RegisterLevel("menu", Menu);
		Engine.RegisterLevel("level1", Level1);
	}

	/// <summary>
	/// The texture carries only a name, and GUI.DrawTexture records that name as the text, so the
	/// GUI output shows which picture was drawn, such as "battery3".
	/// </summary>
	static Texture Blank(string name) { return new Texture { name = name }; }

	static GameObject Thing(string name, Vector3 position, params Type[] components)
	{
		var go = new GameObject(name);
		go.transform.position = position;
		foreach (Type t in components) go.AddComponent(t);
		return go;
	}

	/// <summary>An object with a box collider, so that a click can reach it.</summary>
	static GameObject Box(string name, Vector3 position, params Type[] components)
	{
		GameObject go = Thing(name, position, components);
		// The 0.6 by 0.3 by 0.2 box gives Host.Find a collider, and its bounds tell Host.Click how
		// far to stand back from the object.
		go.AddComponent<Collider>().size = new Vector3(0.6f, 0.3f, 0.2f);
		return go;
	}

	static void Menu()
	{
		// A Player kept from the last game gives way to the menu's own.
		GameObject old = GameObject.FindWithTag("Player");
		// CamSetLocation keeps the Player through level loads, so returning from level1 would
		// leave two Players without this. DestroyImmediate removes it at once, before the new one
		// is tagged.
		if (old != null) UnityEngine.Object.DestroyImmediate(old);

		GameObject menuCamera = Thing("MenuCamera", new Vector3(0, 1, -5), typeof(Camera), typeof(AudioListener));
		menuCamera.tag = "MainCamera";

		GameObject player = Thing("Player", Vector3.zero, typeof(CamSetLocation), typeof(CharacterMotor), typeof(MouseLook), typeof(minimenu));
		player.tag = "Player";
		// An empty array rather than a null one for minimenu's credit icons.
		player.GetComponent<minimenu>().crediticons = new Texture[0];
		GameObject camera = Thing("PlayerCamera", Vector3.zero, typeof(Camera), typeof(MouseLook), typeof(cursor_cs), typeof(MotionBlur),
			typeof(GrayscaleEffect), typeof(AudioListener), typeof(AudioSource), typeof(Light), typeof(battery_level), typeof(inventory));
		camera.tag = "MainCamera";
		camera.transform.parent = player.transform;
		camera.GetComponent<GrayscaleEffect>().enabled = false;
		camera.GetComponent<cursor_cs>().dot = Blank("dot");
		var battery = camera.GetComponent<battery_level>();
		battery.luce = camera.GetComponent<Light>();
		// Eight textures, battery0 to battery7, one for each flashlight charge from 0 to 7.
		battery.tex = Enumerable.Range(0, 8).Select(i => Blank("battery" + i)).ToArray();
		battery.texw = battery.texh = 64;
		camera.GetComponent<inventory>().item = Enumerable.Range(0, 7).Select(i => Blank("item" + i)).ToArray();
		// While the player camera is inactive, the engine gives its scripts no Awake, Start or
		// Update. Until then, only the menu camera is live.
		camera.SetActive(false);

		var newGame = Box("NewGame", new Vector3(0, 1.5f, 0), typeof(new_game), typeof(AudioSource)).GetComponent<new_game>();
		newGame.level = "level1";
		newGame.col = Color.black;
		newGame.oldCamera = menuCamera;
		newGame.newCamera = camera;

		var loadGame = Box("LoadGame", new Vector3(0, 1, 0), typeof(load_game_butt)).GetComponent<load_game_butt>();
		for (int i = 0; i < 5; i++)
		{
			// The slot scripts load_game0 to load_game4 are separate types, so each is found by
			// name in load_game0's assembly. Their fields are then set by name through
			// RuntimeServices.SetProperty, which tries a property first and then a field.
			GameObject slot = Thing("Slot" + i, Vector3.zero, typeof(load_game0).Assembly.GetType("load_game" + i));
			Component script = slot.GetComponent("load_game" + i);
			RuntimeServices.SetProperty(script, "cam_o", menuCamera);
			RuntimeServices.SetProperty(script, "cam_n", camera);
			RuntimeServices.SetProperty(loadGame, "slot" + i, slot);
			slot.SetActive(false);
		}

		Box("Exit", new Vector3(0, 0.5f, 0), typeof(exit_game));
		Thing("Logo", Vector3.zero, typeof(selrerex_));
	}

	static void Level1()
	{
		// The save point, key and door stand 2 units along x from the start, at z offsets of -1.5,
		// 0 and +1.5, so each has its own collider to walk to or click.
		Box("SavePoint", start + new Vector3(2, 0, -1.5f), typeof(save_game), typeof(AudioSource));

		var key = Box("Key", start + new Vector3(2, 0, 0), typeof(pickup_key), typeof(AudioSource)).GetComponent<pickup_key>();
		key.keyid = "irnky1";
		key.testo = "An Iron Key.";

		GameObject screen = Thing("LoadScreen", Vector3.zero, typeof(load_screen));
		var loading = screen.GetComponent<load_screen>();
		loading.neropix = Blank("black");
		loading.img = Blank("loading");
		loading.imgtexw = 512;
		loading.imgtexh = 256;
		var door = Box("Door", start + new Vector3(2, 0, 1.5f), typeof(door_level_key), typeof(AudioSource)).GetComponent<door_level_key>();
		// The same keyid string as the key above.
		door.keyid = "irnky1";
		door.level = "menu";
		// Engine.Prefab takes the screen out of the scene, so load_screen gets no messages in
		// level1 and serves only as the original the door copies.
		door.loadscreen = Engine.Prefab(screen);
	}
}
