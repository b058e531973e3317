// Jobs 1 to 5: new game, save, load, exit and the pause menu, played through the example's levels.
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
	/// <summary>
	/// Looks a component up by type name and casts it to Behaviour so its enabled flag can be read.
	/// </summary>
	static Behaviour Script(GameObject go, string name) { return (Behaviour)go.GetComponent(name); }

	[Fact]
	public void New_game_resets_ctrl_from_default_and_places_the_player_in_level1()
	{
		// ctrl.ini is changed first, so the equality below proves New Game overwrote it with
		// default.ini.
		WriteCtrl("irnky1=1", "volume=0.2");
		StartGame();
		Assert.Equal("level1", Application.loadedLevelName);
		Assert.Equal(File.ReadAllText(data + "/default.ini"), File.ReadAllText(data + "/ctrl.ini"));
		Transform player = GameObject.FindWithTag("Player").transform;
		Assert.Same(player, Camera.main.transform.root);
		Assert.Equal("(93.3, 44.3, 41.6)", player.position.ToString());
		// The position is compared at ToString's one-decimal rounding; yaw is checked to 90 within
		// 1 degree.
		Assert.Equal(90, player.rotation.eulerAngles.y, 1);
	}

	[Fact]
	public void Save_point_copies_ctrl_with_the_pose_and_state_into_the_chosen_slot()
	{
		StartGame();
		global.keys = 2;
		global.vita = 55;
		Host.Click("SavePoint");
		// A fresh data folder has five empty slots. SAVE 2 writes save[1].ini, because the file
		// index counts from 0.
		Assert.Equal(new[] { "SAVE 1:  empty", "SAVE 2:  empty", "SAVE 3:  empty", "SAVE 4:  empty", "SAVE 5:  empty" }, Buttons);
		Host.Button("SAVE 2");
		Assert.Contains("Game saved.", Texts);
		var slot = new SimpleDictionary();
		slot.Load("save[1].ini");
		// The slot holds the level name, camera position, vitality and key count under these keys.
		// After the save the whole file equals ctrl.ini.
		Assert.Equal("level1", slot.Get("cml"));
		Assert.Equal(Camera.main.transform.position.ToString(), slot.Get("cmp"));
		Assert.StartsWith("55.0", slot.Get("egrf"));
		Assert.Equal("2", slot.Get("nkscp"));
		Assert.Equal(File.ReadAllText(data + "/ctrl.ini"), File.ReadAllText(data + "/save[1].ini"));
		Assert.True(Script(GameObject.FindWithTag("Player"), "CharacterMotor").enabled);
	}

	[Fact]
	public void Escape_closes_the_save_screen_without_saving()
	{
		StartGame();
		Host.Click("SavePoint");
		// Opening the save screen sets is_saving and disables the cursor. Escape undoes both, and
		// no save file is written.
		Assert.Equal(1, global.is_saving);
		Assert.False(Script(Camera.main.gameObject, "cursor_cs").enabled);
		Host.Press(KeyCode.Escape);
		Engine.Frames(10);
		Assert.DoesNotContain(Buttons, b => b.StartsWith("SAVE"));
		Assert.Equal(0, global.is_saving);
		Assert.Empty(Directory.GetFiles(data, "save*"));
	}

	[Fact]
	public void Loading_slot_3_from_the_menu_restores_state_level_and_pose()
	{
		StartGame();
		// Picking up the key makes keys 1, so its count and flag go into the save.
		Host.Click("Key");
		global.vita = 42;
		global.battery = 3;
		global.phot = 2;
		Host.Click("SavePoint");
		Transform cam = Camera.main.transform;
		string position = cam.position.ToString();
		float yaw = cam.rotation.eulerAngles.y;
		Host.Button("SAVE 3");
		Host.Press(KeyCode.Escape);
		Host.Button("Exit");
		UntilLevel("menu");
		Engine.Frames(100);
		// The globals go back to starting values, so the asserts after the load pass only if slot
		// 3 restored them.
		global.vita = 100;
		global.battery = 7;
		global.keys = global.phot = 0;

		Host.Click("LoadGame");
		Host.Button("SAVE SLOT 3");
		UntilLevel("level1");
		// Vitality keeps regaining after the load, so a range is used. Yaw gets a 5-degree
		// tolerance.
		Assert.InRange(global.vita, 42, 43);
		Assert.Equal(3, global.battery);
		Assert.Equal(1, global.keys);
		Assert.Equal(2, global.phot);
		Assert.Equal(position, Camera.main.transform.position.ToString());
		Assert.InRange(Camera.main.transform.rotation.eulerAngles.y, yaw - 5, yaw + 5);

		// The key flag that pickup_key saved opens the door after the load.
		Engine.Frames(100);
		Host.Click("Door");
		Rect loading = Engine.gui.Single(r => r.text == "loading").rect;
		// 704 * 2 + 512 = 1920 and 412 * 2 + 256 = 1080, so the loading image is centred on a
		// screen of that size.
		Assert.Equal(new[] { 704f, 412f, 512f, 256f }, new[] { loading.x, loading.y, loading.width, loading.height });
		// Opening the door uses up the key and saves the door's own flag.
		Assert.Equal(0, global.keys);
		Assert.Equal("1", Ctrl("irnky1ff"));
	}

	[Fact]
	public void An_empty_slot_is_not_loaded()
	{
		Engine.LoadLevel("menu");
		string ctrl = File.ReadAllText(data + "/ctrl.ini");
		Host.Click("LoadGame");
		// The empty slot's label carries the " :  empty" suffix. Clicking it leaves the level,
		// loadvis and ctrl.ini as they were.
		Host.Button("SAVE SLOT 5 :  empty");
		Engine.Frames(100);
		Assert.Equal("menu", Application.loadedLevelName);
		Assert.Equal(0, global.loadvis);
		Assert.Contains("SAVE SLOT 5 :  empty", Buttons);
		Assert.Equal(ctrl, File.ReadAllText(data + "/ctrl.ini"));
	}

	[Fact]
	public void Exit_quits()
	{
		Engine.LoadLevel("menu");
		Host.Click("Exit");
		Assert.True(Engine.quit);
	}

	[Fact]
	public void Pause_menu_turns_input_off_and_writes_the_options_to_ctrl_on_Resume()
	{
		StartGame();
		GameObject player = GameObject.FindWithTag("Player");
		Host.Press(KeyCode.Escape);
		Assert.Equal(new[] { "Resume", "Options", "Credits", "Exit" }, Buttons);
		Assert.False(Script(player, "CharacterMotor").enabled);
		Assert.False(Script(Camera.main.gameObject, "MouseLook").enabled);
		Host.Button("Options");
		// Option button "1" sets the listener volume to 0.5. Resume then writes volume, brightness
		// and quality to ctrl.ini.
		Host.Button("1");
		Assert.Equal(0.5f, AudioListener.volume, 3);
		Host.Press(KeyCode.Escape);
		Host.Button("Resume");
		Assert.Empty(Buttons);
		Assert.True(Script(player, "CharacterMotor").enabled);
		Assert.Equal("0.5", Ctrl("volume"));
		Assert.Equal("0.05", Ctrl("bri"));
		Assert.Equal("3", Ctrl("quality"));
	}

	[Fact]
	public void Pausing_applies_ctrl_settings_and_the_open_options_page_saves_them_every_31_calls()
	{
		StartGame();
		// ctrl.ini is rewritten after level1 loads, and pausing reads it back: volume 0.25 and
		// quality 2 apply at once.
		WriteCtrl("bri=0.05", "quality=2", "volume=0.25");
		Host.Press(KeyCode.Escape);
		Assert.Equal(0.25f, AudioListener.volume);
		Assert.Equal(2, QualitySettings.GetQualityLevel());
		Host.Button("Options");
		Host.Button("0.25");
		// ctrl still shows 0.25 after 27 frames. The next frame is where the periodic save lands,
		// and it writes 0.5.
		Engine.Frames(27);
		Assert.Equal("0.25", Ctrl("volume"));
		Engine.Frame();
		Assert.Equal("0.5", Ctrl("volume"));
	}
}
