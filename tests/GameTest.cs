// What every test shares: a fresh engine and a fresh data folder (default.ini and ctrl.ini as
// shipped), the game state at its starting values, and small builders for scene objects.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class GameTest : IDisposable
{
	protected readonly string data = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid());
	/// <summary>Cleared by a test that expects a script error.</summary>
	protected bool noErrors = true;

	protected GameTest()
	{
		Engine.Reset();
		Directory.CreateDirectory(data);
		foreach (string file in Directory.GetFiles(Path.Combine(AppContext.BaseDirectory, "Data"), "*.ini"))
			File.Copy(file, Path.Combine(data, Path.GetFileName(file)));
		Application.dataPath = data;
		global.vita = 100;
		global.battery = 7;
		global.lucecam = global.hailaluce = global.pala = global.phot = global.keys = 0;
		global.is_saving = global.loadvis = global.canclick = global.thingcrazy = global.thingcrazy2 = 0;
		UnityEngine.Random.seed = 1;
		Levels.Register();
		Engine.RegisterLevel("other", () => { });
	}

	public void Dispose()
	{
		var errors = Engine.errors.ToList();
		Engine.Reset();
		Directory.Delete(data, true);
		if (noErrors) Assert.Empty(errors);
	}

	/// <summary>From the menu through New Game into level1, as a player does.</summary>
	protected static void StartGame()
	{
		Engine.LoadLevel("menu");
		Host.Click("NewGame");
		Engine.Frames(200);
	}

	protected static GameObject Make(string name, Vector3 position, params Type[] components)
	{
		var go = new GameObject(name);
		go.transform.position = position;
		foreach (Type t in components) go.AddComponent(t);
		return go;
	}

	/// <summary>An object with a box collider of the given size.</summary>
	protected static GameObject Box(string name, Vector3 position, float size, params Type[] components)
	{
		GameObject go = Make(name, position, components);
		go.AddComponent<Collider>().size = Vector3.one * size;
		return go;
	}

	/// <summary>An inactive object, for a script to switch on.</summary>
	protected static GameObject Off(string name)
	{
		GameObject go = Make(name, Vector3.zero);
		go.SetActive(false);
		return go;
	}

	protected static GameObject On(string name) { return Make(name, Vector3.zero); }

	/// <summary>A Player with its camera, as the game's scripts expect them, at the origin looking along z.</summary>
	protected static GameObject Player(params Type[] cameraComponents)
	{
		GameObject player = Make("Player", Vector3.zero, typeof(CamSetLocation), typeof(CharacterMotor), typeof(MouseLook));
		player.tag = "Player";
		GameObject camera = Make("PlayerCamera", Vector3.zero, new[] { typeof(Camera), typeof(MouseLook), typeof(AudioSource) }.Concat(cameraComponents).ToArray());
		camera.tag = "MainCamera";
		camera.transform.parent = player.transform;
		return player;
	}

	protected void WriteCtrl(params string[] lines) { File.WriteAllLines(Path.Combine(data, "ctrl.ini"), lines); }

	protected string Ctrl(string key)
	{
		var d = new SimpleDictionary();
		d.Load("ctrl.ini");
		return d.Get(key);
	}

	/// <summary>The active object of that name, or null.</summary>
	protected static GameObject Found(string name) { return (GameObject)UnityEngine.Object.FindObjectsOfType(typeof(GameObject)).FirstOrDefault(o => o.name == name); }

	protected static string[] Texts { get { return Engine.gui.Select(r => r.text).ToArray(); } }

	protected static string[] Buttons { get { return Engine.gui.Where(r => r.kind == "Button").Select(r => r.text).ToArray(); } }

	protected static Texture[] Textures(int n) { return Enumerable.Range(0, n).Select(i => new Texture { name = "t" + i }).ToArray(); }

	protected static AudioClip Clip(float length) { return new AudioClip("clip", length); }

	/// <summary>Runs frames until the level is loaded, at most ten seconds of game time.</summary>
	protected static void UntilLevel(string name)
	{
		for (int i = 0; i < 500 && Application.loadedLevelName != name; i++) Engine.Frame();
		Assert.Equal(name, Application.loadedLevelName);
	}
}
