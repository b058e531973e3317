// Jobs 11 to 14: pickups, key doors to another level or in the same room, automatic level changes.
using System;
using System.Linq;
using Boo.Lang.Runtime;
using UnityEngine;
using Xunit;

public class DoorTests : GameTest
{
	/// <summary>
	/// T is only known to be a Component, so keyid and testo are set by name through the Boo
	/// runtime; this lets one helper build any of the three pickup kinds as a 0.5-sized box with an
	/// AudioSource.
	/// </summary>
	static T Pickup<T>(string name, Vector3 position, string keyid, string testo) where T : Component
	{
		T script = Box(name, position, 0.5f, typeof(T), typeof(AudioSource)).GetComponent<T>();
		RuntimeServices.SetProperty(script, "keyid", keyid);
		RuntimeServices.SetProperty(script, "testo", testo);
		return script;
	}

	[Fact]
	public void Pickups_save_their_flag_type_their_message_and_raise_the_counts()
	{
		Player();
		Pickup<pickup>("Note", new Vector3(-2, 0, 2), "e01vvsm", "Evidence.");
		Pickup<pickup_key>("Key", new Vector3(0, 0, 2), "irk2", "A key.");
		Pickup<pickup_bulb>("Core", new Vector3(2, 0, 2), "pht1cr", "A core.");
		var ring = Box("Ring", new Vector3(0, 0, -3), 1, typeof(KeyPickup)).GetComponent<KeyPickup>();
		ring.keyid = "wrngswh";
		ring.newo = Off("Ring2");
		Engine.Frame();
		Host.Click("Note");
		Host.Click("Key");
		Host.Click("Core");
		// Each count ends at 1 after three clicks, so each one counts only one of the pickups.
		Assert.Equal(1, global.keys);
		Assert.Equal(1, global.phot);
		Engine.Frames(20);
		// The messages must come out in click order once 20 frames have passed.
		Assert.Equal(new[] { "Evidence.", "A key.", "A core." }, Texts);
		// The ring is walked into rather than clicked, and must switch on its newo object and
		// raise thingcrazy.
		Host.Walk("Ring");
		Assert.True(ring.newo.activeSelf);
		Assert.Equal(1, global.thingcrazy);
		// Each of the four keyids must then read "1" through Ctrl, including the note's.
		Assert.Equal(new[] { "1", "1", "1", "1" }, new[] { "e01vvsm", "irk2", "pht1cr", "wrngswh" }.Select(Ctrl));
		// After the wait, Note and Core must be gone; Key is not checked.
		Engine.Frames(200);
		Assert.Null(Found("Note"));
		Assert.Null(Found("Core"));
	}

	/// <summary>
	/// Every door made here starts at (0,0,2), leads to level other at location (5,0,5) and carries
	/// a load_screen prefab, so tests that build several doors move them apart afterwards.
	/// </summary>
	static T Door<T>(string name, string keyid) where T : Component
	{
		T door = Box(name, new Vector3(0, 0, 2), 1, typeof(T), typeof(AudioSource)).GetComponent<T>();
		RuntimeServices.SetProperty(door, "keyid", keyid);
		RuntimeServices.SetProperty(door, "level", "other");
		RuntimeServices.SetProperty(door, "location", new Vector3(5, 0, 5));
		RuntimeServices.SetProperty(door, "loadscreen", Engine.Prefab(Make("Screen", Vector3.zero, typeof(load_screen))));
		return door;
	}

	[Fact]
	public void Key_door_spends_the_key_shows_the_loading_screen_and_loads_its_level_at_its_pose()
	{
		// With irk written and one key in hand, the click must drop keys to 0, set irkff to "1",
		// set nkspp to "0" and clone the loading screen at once.
		WriteCtrl("irk=1");
		global.keys = 1;
		Player();
		// RotationY is checked after the load as the player's yaw, alongside location as the
		// player's position.
		Door<door_level_key>("Door", "irk").RotationY = 180;
		Engine.Frame();
		Host.Click("Door");
		Assert.Equal(0, global.keys);
		Assert.Equal("1", Ctrl("irkff"));
		Assert.Equal("0", Ctrl("nkspp"));
		Assert.NotNull(Found("Screen(Clone)"));
		Engine.Frames(30);
		Assert.Contains("Door open with: Iron Key.", Texts);
		// The player found after the switch must stand at (5,0,5) with a yaw of 180, correct to
		// one decimal.
		UntilLevel("other");
		Transform player = GameObject.FindWithTag("Player").transform;
		Assert.Equal("(5.0, 0.0, 5.0)", player.position.ToString());
		Assert.Equal(180, player.rotation.eulerAngles.y, 1);
	}

	[Fact]
	public void A_spent_key_is_not_spent_again_after_a_reload()
	{
		// irkff already reads 1 here, so the same click must leave keys at 1 and show "Loading..."
		// instead, while the level still changes.
		WriteCtrl("irk=1", "irkff=1");
		global.keys = 1;
		Player();
		Door<door_level_key>("Door", "irk");
		Engine.Frame();
		Host.Click("Door");
		Engine.Frames(15);
		Assert.Contains("Loading...", Texts);
		Assert.Equal(1, global.keys);
		UntilLevel("other");
	}

	[Theory]
	[InlineData(typeof(door_level_key), "I need a key to open this door.")]
	[InlineData(typeof(CabinetLockedDoor), "There's a key on the cabinet...")]
	[InlineData(typeof(PhoneLockedDoor), "I gotta answer the phone...")]
	public void A_locked_door_says_why_and_loads_nothing(Type type, string message)
	{
		WriteCtrl("irk=1");
		Player();
		Component door = Box("Door", new Vector3(0, 0, 2), 1, type, typeof(AudioSource)).GetComponent(type);
		// door_level_key gets a keyid that is never written, while the cabinet and phone doors get
		// irk, which is written; they must refuse anyway, unlike in the zone test below, which
		// also writes ksksh1 and phnrs.
		RuntimeServices.SetProperty(door, "keyid", type == typeof(door_level_key) ? "other" : "irk");
		Engine.Frame();
		Host.Click("Door");
		Engine.Frames(40);
		Assert.Contains(message, Texts);
		Engine.Frames(300);
		// After 300 more frames the message must have cleared, no AutoFade may exist and irkff
		// must still read "empty", so nothing was spent.
		Assert.Empty(Texts);
		Assert.Null(Found("AutoFade"));
		Assert.Equal("empty", Ctrl("irkff"));
	}

	[Fact]
	public void Zone_teleporter_cabinet_and_phone_doors_spend_the_key_and_start_the_fade()
	{
		WriteCtrl("irk=1", "irk2=1", "irk3=1", "irk4=1", "ksksh1=1", "phnrs=1");
		Player();
		var zone = Door<door_level_key_zone>("Zone", "irk");
		zone.transform.position = new Vector3(0, 0, -5);
		var teleporter = Door<KeyDoorTeleporter>("Teleporter", "irk2");
		teleporter.act = Off("Act");
		teleporter.deact = Make("Deact", Vector3.zero);
		teleporter.transform.position = new Vector3(-5, 0, 0);
		Door<CabinetLockedDoor>("Cabinet", "irk3").transform.position = new Vector3(5, 0, 0);
		Door<PhoneLockedDoor>("Phone", "irk4").transform.position = new Vector3(0, 0, 5);
		Engine.Frame();
		Host.Walk("Zone");
		// keys is never set before the walk and the zone must still spend one, leaving -1; it is
		// then set to 3 so that the three clicked doors bring it to 0.
		Assert.Equal(-1, global.keys);
		global.keys = 3;
		Host.Click("Teleporter");
		Assert.True(teleporter.act.activeSelf);
		Assert.False(teleporter.deact.activeSelf);
		Host.Click("Cabinet");
		Host.Click("Phone");
		Assert.Equal(0, global.keys);
		Engine.Frames(40);
		// One message carries both lines, and four messages start with the key line, one for each
		// door.
		Assert.Contains("Door open with: Iron Key.\nLoading...", Texts);
		Assert.Equal(4, Texts.Count(t => t.StartsWith("Door open with: Iron Key.")));
		Engine.Frames(100);
		Assert.NotNull(Found("AutoFade"));
		// The player's CamSetLocation must hold the doors' location (5,0,5) as the next camera
		// position.
		Assert.Equal("(5.0, 0.0, 5.0)", GameObject.FindWithTag("Player").GetComponent<CamSetLocation>().CamNextLocation.ToString());
	}

	[Fact]
	public void Same_room_doors_open_with_the_key_and_move_out_of_the_way()
	{
		WriteCtrl("irk=1", "irk2=1");
		global.keys = 2;
		Player();
		var door = Box("Door", new Vector3(0, 0, 2), 1, typeof(door_currentroom_key), typeof(AudioSource)).GetComponent<door_currentroom_key>();
		door.keyid = "irk";
		door.dooropen = Off("Open");
		var opener = Box("Opener", new Vector3(3, 0, 0), 1, typeof(KeyDoorOpener), typeof(AudioSource)).GetComponent<KeyDoorOpener>();
		opener.keyid = "irk2";
		opener.dooropen = Off("Open2");
		opener.act = Off("Act");
		opener.deact = Make("Deact", Vector3.zero);
		Engine.Frame();
		Host.Click("Door");
		Host.Click("Opener");
		// With two keys and two doors clicked, keys ends at 0, both doors show their open objects
		// and sit beyond x -1000, and both ff entries read 1.
		Assert.Equal(0, global.keys);
		Assert.True(door.dooropen.activeSelf && opener.dooropen.activeSelf && opener.act.activeSelf);
		Assert.False(opener.deact.activeSelf);
		Assert.True(door.transform.position.x < -1000 && opener.transform.position.x < -1000);
		Assert.Equal("1", Ctrl("irkff"));
		Assert.Equal("1", Ctrl("irk2ff"));
		Engine.Frames(30);
		Assert.Equal(2, Texts.Count(t => t == "Door open with: Iron Key."));
	}

	[Fact]
	public void Automatic_changes_chain_through_every_kind_of_level_trigger()
	{
		Player();
		var loadscreen = Engine.Prefab(Make("Screen", Vector3.zero, typeof(load_screen)));
		// The assignment is the lambda's whole body; it only sets the trigger's level.
		Engine.RegisterLevel("b", () => Make("Auto", Vector3.zero, typeof(door_level_auto_color)).GetComponent<door_level_auto_color>().level = "c");
		Engine.RegisterLevel("c", () => Make("Goto", Vector3.zero, typeof(goto_lev)).GetComponent<goto_lev>().level = "d");
		Engine.RegisterLevel("d", () =>
		{
			var e2 = Make("E2", Vector3.zero, typeof(door_level_auto_e2)).GetComponent<door_level_auto_e2>();
			e2.level = "e";
			e2.Timer = 10;
		});
		Engine.RegisterLevel("e", () =>
		{
			// The handoff uses the loadscreen prefab made before any level, captured by the
			// closure.
			var handoff = Box("Handoff", new Vector3(0, 0, 5), 2, typeof(CameraHandoffTrigger), typeof(AudioSource)).GetComponent<CameraHandoffTrigger>();
			handoff.keyid = "hndf1";
			handoff.level = "other";
			handoff.location = new Vector3(1, 2, 3);
			handoff.loadscreen = loadscreen;
			handoff.ActivatedObject = Off("Music");
		});
		Make("Auto", Vector3.zero, typeof(door_level_auto)).GetComponent<door_level_auto>().level = "b";
		UntilLevel("b");
		UntilLevel("c");
		// goto_lev must switch within one frame of level c being loaded, so a single Frame
		// replaces UntilLevel.
		Engine.Frame();
		Assert.Equal("d", Application.loadedLevelName);
		Engine.Frames(40);
		Assert.StartsWith("Some time later...", Texts.Last());
		Engine.Frames(300);
		// With Timer 10, the e2 trigger must still be in d after 340 frames and after its "Some
		// time later..." message; UntilLevel then waits for e.
		Assert.Equal("d", Application.loadedLevelName);
		UntilLevel("e");
		Engine.Frames(150);
		Host.Walk("Handoff");
		Assert.True(Found("Music").activeSelf);
		Engine.Frames(20);
		Assert.NotNull(Found("Screen(Clone)"));
		Engine.Frames(162);
		Assert.Equal("1", Ctrl("hndf1"));
		// Walking into the handoff must switch Music on at once, then clone the screen, set hndf1
		// and finally load other with the player at (1,2,3).
		UntilLevel("other");
		Assert.Equal("(1.0, 2.0, 3.0)", GameObject.FindWithTag("Player").transform.position.ToString());
	}
}
