// Jobs 15 to 17: walk-in story triggers, triggers that fire when the scene runs, objects shown or
// hidden by saved flags; and triggers already flagged in ctrl.ini, restored at load.
using System.Linq;
using Boo.Lang.Runtime;
using UnityEngine;
using Xunit;

public class TriggerTests : GameTest
{
	/// <summary>
	/// Counts the zones made so far and sets both the name and the spacing of the next one. It is
	/// static, so it carries over between tests, and each test that calls Zone sets it back to 0
	/// first.
	/// </summary>
	static int zones;

	/// <summary>A walk-in zone beside the others, with the given keyid.</summary>
	static T Zone<T>(string keyid) where T : Component
	{
		// Each zone is a box named by its index, 4 units apart on x along z = 6. For example, the
		// third call makes "Zone2" at (8, 0, 6). The post-increment uses the old count for the
		// name and then bumps it. That is why the n-th Zone call is walked into as "Zone" + (n -
		// 1).
		T script = Box("Zone" + zones, new Vector3(4 * zones++, 0, 6), 2, typeof(T), typeof(AudioSource)).GetComponent<T>();
		// T is only known as a Component here, so keyid is set by name through the Boo runtime
		// rather than as a typed field.
		RuntimeServices.SetProperty(script, "keyid", keyid);
		return script;
	}

	[Fact]
	public void Walk_in_triggers_save_their_flag_and_change_the_scene()
	{
		// Without this reset, names left from an earlier test would shift and the Host.Walk names
		// below would miss their zones.
		zones = 0;
		Player();
		var add = Zone<add_keyid>("k1");
		var activate = Zone<obj_activate>("k2");
		activate.newo = Off("A2");
		var deactivate = Zone<obj_deactivate>("k3");
		deactivate.newo = On("D3");
		var swap = Zone<sostituisci_obj>("k4");
		swap.newo = Off("N4");
		swap.Original = On("O4");
		var timed = Zone<sostituisci_obj_timed>("k5");
		timed.newo = Off("N5");
		timed.Original = On("O5");
		timed.time = 10;
		var create = Zone<create_at>("k6");
		create.objs = new[] { Engine.Prefab(On("Crate")) };
		create.pos = new Vector3(1, 2, 3);
		var appear = Zone<appare_nem_timed>("k7");
		appear.newo = Off("Enemy");
		appear.newo.transform.position = new Vector3(7, 0, 7);
		appear.poof = Engine.Prefab(On("Poof"));
		appear.time = 10;
		var stare = Zone<stare_at>("k8");
		stare.time = 5;
		stare.audio.clip = Clip(1);
		stare.act = Off("Act8");
		stare.deact = On("Deact8");
		var thrower = Zone<throwto>("k9");
		thrower.objs = new[] { Make("Ball", Vector3.zero, typeof(Rigidbody)) };
		thrower.dir = new Vector3(2, 0, 0);
		// The thrower reuses the AudioSource that Zone added to its own box as its first sound.
		thrower.audio1 = thrower.audio;
		thrower.audio1.clip = Clip(1);
		thrower.audio2 = Make("Scream", Vector3.zero, typeof(AudioSource)).audio;
		thrower.audio2.clip = Clip(1);
		var sound = Zone<play_sound>("k10");
		sound.sounds = new[] { Clip(0.5f) };
		var soundObject = Zone<play_sound_object>("k11");
		soundObject.target = Make("Radio", Vector3.zero, typeof(AudioSource));
		soundObject.target.audio.clip = Clip(1);
		var hide = Zone<sostituisci_obj_playerdex>("k12");
		hide.newo = Off("N12");
		var aim = Zone<throwto>("k13");
		aim.maincam = true;
		aim.objs = new[] { Make("Ball2", new Vector3(48, 0, 16), typeof(Rigidbody)) };
		// Both sounds point at the zone's single source, so this zone needs no extra audio object.
		aim.audio1 = aim.audio2 = aim.audio;
		// One frame runs after setup and before any walk.
		Engine.Frame();

		Host.Walk("Zone0");
		Host.Walk("Zone1");
		Host.Walk("Zone2");
		Host.Walk("Zone3");
		// Unity makes destroyed objects compare equal to null, so this checks that these zones
		// removed themselves once fired.
		Assert.True(add == null && deactivate == null && swap == null);
		Assert.True(activate.newo.activeSelf && swap.newo.activeSelf);
		Assert.False(deactivate.newo.activeSelf || swap.Original.activeSelf);
		// The activate zone is not destroyed. It is moved far off on x instead, which also keeps
		// it from being walked into again.
		Assert.True(activate.transform.position.x < -1000);
		Host.Walk("Zone4");
		Assert.False(timed.newo.activeSelf);
		// The time of 10 set above is matched by ten frames here. Before them the new object is
		// still off.
		Engine.Frames(10);
		Assert.True(timed.newo.activeSelf && !timed.Original.activeSelf);
		Host.Walk("Zone5");
		// Vector3.ToString rounds to one decimal, so the spawn position is compared as text.
		Assert.Equal("(1.0, 2.0, 3.0)", Found("Crate(Clone)").transform.position.ToString());
		Host.Walk("Zone6");
		Assert.True(appear.newo.activeSelf);
		Engine.Frames(10);
		Assert.False(appear.newo.activeSelf);
		Assert.Equal("(7.0, 0.0, 7.0)", Found("Poof(Clone)").transform.position.ToString());
		Host.Walk("Zone7");
		// With stare.time = 5, three frames are not enough, and the next two bring the total to
		// five, when act turns on.
		Engine.Frames(3);
		Assert.False(stare.act.activeSelf);
		Engine.Frames(2);
		Assert.True(stare.act.activeSelf && !stare.deact.activeSelf && stare.audio.isPlaying);
		Host.Walk("Zone8");
		// A dir of (2, 0, 0) is expected to give an x velocity of 10, checked to 3 decimal places.
		Assert.Equal(10, thrower.objs[0].rigidbody.velocity.x, 3);
		Assert.True(thrower.audio1.isPlaying && thrower.audio2.isPlaying);
		Host.Walk("Zone12");
		// Zone12 is the aim zone at (48, 0, 6). Its ball sits at (48, 0, 16), straight along z
		// from it, so only the z velocity is checked.
		Assert.Equal(-10, aim.objs[0].rigidbody.velocity.z, 3);
		Host.Walk("Zone9");
		Assert.True(sound.audio.isPlaying);
		Engine.Frames(30);
		// The clip lasts 0.5, and after 30 frames the zone is expected to have moved itself far
		// off on x.
		Assert.True(sound.transform.position.x < -1000);
		Host.Walk("Zone10");
		Assert.True(soundObject.target.audio.isPlaying);
		Host.Walk("Zone11");
		Assert.Null(GameObject.FindWithTag("Player"));
		Assert.True(hide.newo.activeSelf);
		// Every zone from k1 to k12 must have saved "1" under its keyid. k13 belongs to the second
		// throwto and is not checked.
		Assert.All(Enumerable.Range(1, 12), i => Assert.Equal("1", Ctrl("k" + i)));
	}

	[Fact]
	public void Flags_already_in_ctrl_restore_the_triggers_at_load_without_firing_them()
	{
		zones = 0;
		// The flags are in place before any trigger exists, so each one meets its own keyid
		// already set when it loads. k4ff and the two an flags cover the door and the rings
		// switch.
		WriteCtrl("k1=1", "k2=1", "k3=1", "k4=1", "k4ff=1", "k5=1", "k6=1", "an1=1", "an2=1");
		// The key count starts at 1 so the check below can show that restoring pickup_key does not
		// add another key.
		global.keys = 1;
		Player();
		var key = Zone<pickup_key>("k1");
		var activate = Zone<obj_activate>("k2");
		activate.newo = Off("A2");
		activate.destroyimmediately = true;
		var swap = Zone<sostituisci_obj>("k3");
		swap.newo = Off("N3");
		swap.Original = On("O3");
		var door = Zone<door_currentroom_key>("k4");
		door.dooropen = Off("Open4");
		var stare = Zone<stare_at>("k5");
		stare.act = Off("Act5");
		stare.audio.clip = Clip(1);
		stare.deact = On("Deact5");
		var create = Zone<create_at>("k6");
		create.objs = new[] { Engine.Prefab(On("Crate")) };
		var rings = Make("Rings", Vector3.zero, typeof(EntryZoneSwitch)).GetComponent<EntryZoneSwitch>();
		rings.keyid1 = "an1";
		rings.keyid2 = "an2";
		rings.Answer1 = Off("Answer1");
		rings.Answer2 = Off("Answer2");
		rings.cuori = Off("Hearts");
		// Only frames pass and nothing is walked into, so every change checked next comes from the
		// saved flags alone.
		Engine.Frames(2);
		Assert.True(rings.Answer1.activeSelf && rings.Answer2.activeSelf && rings.cuori.activeSelf);
		// With destroyimmediately set, the restored activate trigger also destroys its target,
		// unlike the first test where newo stays active.
		Assert.True(key == null && swap == null && activate.newo == null);
		// The created object's prefab is kept, and the restored create zone is parked below -900
		// on x.
		Assert.True(create.objs[0] != null && create.transform.position.x < -900);
		Assert.Equal(1, global.keys);
		Assert.True(swap.newo.activeSelf && door.dooropen.activeSelf && stare.act.activeSelf);
		Assert.False(swap.Original.activeSelf || stare.deact.activeSelf || stare.audio.isPlaying);
		// Zone4 is the restored stare zone. Walking in and waiting ten frames must not start its
		// sound again.
		Host.Walk("Zone4");
		Engine.Frames(10);
		Assert.False(stare.audio.isPlaying);
	}

	[Fact]
	public void Scene_start_triggers_fire_on_their_own()
	{
		// Nothing here is walked into, and these components are not made through Zone, so the zone
		// counter plays no part.
		Make("Add", Vector3.zero, typeof(add_keyid_create)).GetComponent<add_keyid_create>().keyid = "c1";
		var activate = Make("Activate", Vector3.zero, typeof(obj_activate_create)).GetComponent<obj_activate_create>();
		activate.keyid = "c2";
		activate.newo = Off("A");
		var deactivate = Make("Deactivate", Vector3.zero, typeof(obj_deactivate_create1)).GetComponent<obj_deactivate_create1>();
		deactivate.keyid = "c3";
		deactivate.TargetObject = On("D");
		var swap = Make("Swap", Vector3.zero, typeof(sostituisci_obj_nodx)).GetComponent<sostituisci_obj_nodx>();
		swap.keyid = "c4";
		swap.newo = Off("N");
		swap.Original = On("O");
		var timed = Make("Timed", Vector3.zero, typeof(sostituisci_obj_timed_create)).GetComponent<sostituisci_obj_timed_create>();
		timed.keyid = "c5";
		timed.newo = Off("N5");
		timed.Original = On("O5");
		timed.time = 10;
		timed.destroyafter = true;
		// This one has no keyid, so only its timer is checked and no flag.
		var later = Make("Later", Vector3.zero, typeof(obj_activ_timed_create)).GetComponent<obj_activ_timed_create>();
		later.newo = Off("L");
		later.time = 20;
		Engine.Frame();
		Assert.True(activate.newo.activeSelf && swap.newo.activeSelf);
		Assert.False(deactivate.TargetObject.activeSelf || swap.Original.activeSelf || timed.newo.activeSelf);
		Assert.All(new[] { "c1", "c2", "c3", "c4", "c5" }, k => Assert.Equal("1", Ctrl(k)));
		Engine.Frames(10);
		// The timed swap fired and then, with destroyafter set, destroyed itself.
		Assert.True(timed.newo.activeSelf && !timed.Original.activeSelf && timed == null);
		Assert.False(later.newo.activeSelf);
		// Eleven frames have passed so far, 1 + 10. Nine more make 20, the time set on later, and
		// its object turns on.
		Engine.Frames(9);
		Assert.True(later.newo.activeSelf);
	}

	/// <summary>
	/// Wraps one new inactive object in an array, the shape the list-style triggers take as objs.
	/// </summary>
	static GameObject[] Offs(string name) { return new[] { Off(name) }; }

	/// <summary>
	/// Builds the photo counter with one hidden object to reveal. Two tests use it.
	/// </summary>
	static KeyCountRevealer Count()
	{
		var count = Make("Count", Vector3.zero, typeof(KeyCountRevealer)).GetComponent<KeyCountRevealer>();
		count.objs = Offs("Count1");
		return count;
	}

	/// <summary>
	/// Builds the four-key check with its door starting active, so hiding it is what the tests look
	/// for.
	/// </summary>
	static check_4keys Four()
	{
		var four = Make("Four", Vector3.zero, typeof(check_4keys)).GetComponent<check_4keys>();
		four.doordx = On("Door4");
		return four;
	}

	/// <summary>
	/// Builds main_activ_ctrl with three hidden objects and one active one. The test below expects
	/// their states to flip.
	/// </summary>
	static main_activ_ctrl MainCtrl()
	{
		var main = Make("Main", Vector3.zero, typeof(main_activ_ctrl)).GetComponent<main_activ_ctrl>();
		main.phonesh1 = Off("Phone");
		main.tombvolo = Off("Tombvolo");
		main.tombvolosnd = Off("Tombsnd");
		main.tombold = On("Tombold");
		return main;
	}

	[Fact]
	public void Saved_flags_show_and_hide_objects_when_the_scene_starts()
	{
		// f2 and f6 are left out on purpose. This lets IfNot show its object and lets the first
		// revealer pass its ifnotkeyid check. f4 is 2, not 1.
		WriteCtrl("f1=1", "f3=1", "f4=2", "f5=1", "pht1cr=1", "pht2ct=1", "pht4br=1", "kdchmm=1",
			"ksww3s=1", "kswe5s=1", "kswex10s=1", "knww4s=1", "rvs5eer=1", "rvsw3oa1=1",
			"s72wr22o=1", "s72wvvro=1", "s7v2grow=1", "sw7rvlv1=1", "sw7cvlv2=1", "ev3qqq=1", "ksksh1=1", "kccgry1=1", "shpalcgy=1");
		var list = Make("If", Vector3.zero, typeof(activate_list_if)).GetComponent<activate_list_if>();
		list.getkeyid = "f1";
		list.objs = Offs("If1");
		var not = Make("IfNot", Vector3.zero, typeof(activate_list_ifNOT)).GetComponent<activate_list_ifNOT>();
		not.getkeyid = "f2";
		not.objs = Offs("Not1");
		var hide = Make("Hide", Vector3.zero, typeof(deactivate_list_if)).GetComponent<deactivate_list_if>();
		hide.getkeyid = "f3";
		hide.objs = new[] { On("Hide1") };
		var unlocked = Make("Unlocked", Vector3.zero, typeof(KeyUnlockedObjects)).GetComponent<KeyUnlockedObjects>();
		unlocked.getkeyid = "f4";
		unlocked.objs = Offs("Unlocked1");
		var reveal = Make("Reveal", Vector3.zero, typeof(KeyConditionRevealer)).GetComponent<KeyConditionRevealer>();
		reveal.getkeyid = "f5";
		reveal.ifnotkeyid = "f6";
		reveal.objs = Offs("Reveal1");
		reveal.hut = On("Hut");
		// Same getkeyid as reveal, but its ifnotkeyid is f1, which is set, so this one hides both
		// its object and its hut.
		var hut = Make("HutOff", Vector3.zero, typeof(KeyConditionRevealer)).GetComponent<KeyConditionRevealer>();
		hut.getkeyid = "f5";
		hut.ifnotkeyid = "f1";
		hut.objs = Offs("Reveal2");
		hut.hut = On("Hut2");
		var count = Count();
		var four = Four();
		var garage = Make("Garage", Vector3.zero, typeof(garage_activ)).GetComponent<garage_activ>();
		garage.garo = On("Garo");
		garage.garn = Off("Garn");
		garage.geno = On("Geno");
		garage.genn = Off("Genn");
		garage.blood = Off("Blood");
		var gate = Make("Gate", Vector3.zero, typeof(garage_activ_72)).GetComponent<garage_activ_72>();
		gate.canco = On("Canco");
		gate.cancn = Off("Cancn");
		var valve1 = Make("Valve1", Vector3.zero, typeof(valve1_activ)).GetComponent<valve1_activ>();
		valve1.Pipe1 = Off("P1");
		valve1.Pipe2 = Off("P2");
		valve1.Pipe3 = Off("P3");
		var valve2 = Make("Valve2", Vector3.zero, typeof(valve2_activ1)).GetComponent<valve2_activ1>();
		valve2.Pipe1 = Off("Q1");
		valve2.Pipe2 = Off("Q2");
		var palace = Make("Palace", Vector3.zero, typeof(palace_f4_activ)).GetComponent<palace_f4_activ>();
		palace.ke1 = Off("Ke1");
		var main = MainCtrl();
		Engine.Frame();
		// Each object is expected to be active after one frame. The second list holds those
		// expected to be hidden.
		GameObject[] shown = { list.objs[0], not.objs[0], unlocked.objs[0], reveal.objs[0], count.objs[0], reveal.hut, garage.garn, garage.genn, garage.blood,
			gate.cancn, valve1.Pipe1, valve1.Pipe2, valve1.Pipe3, valve2.Pipe1, valve2.Pipe2, palace.ke1, main.phonesh1, main.tombvolo, main.tombvolosnd };
		GameObject[] hidden = { hide.objs[0], hut.objs[0], hut.hut, four.doordx, garage.garo, garage.geno, gate.canco, main.tombold };
		// The object's name is passed as the message, so a failure shows which one was wrong.
		Assert.All(shown, o => Assert.True(o.activeSelf, o.name));
		Assert.All(hidden, o => Assert.False(o.activeSelf, o.name));
		Assert.Equal(1, global.pala);
	}

	[Fact]
	public void Pollers_see_flags_saved_later_and_the_photo_count_needs_three_and_kdchmm()
	{
		// Only two photo flags and kdchmm, none of the four key flags: the counter and phone stay
		// off and the door stays on.
		WriteCtrl("pht1cr=1", "pht2ct=1", "kdchmm=1");
		var count = Count();
		var four = Four();
		var main = MainCtrl();
		// Seventy frames give each poller time to read the flags written before the scene started.
		Engine.Frames(70);
		Assert.False(count.objs[0].activeSelf || main.phonesh1.activeSelf);
		Assert.True(four.doordx.activeSelf);
		// This list has a third photo flag but no kdchmm, and it adds the four key flags and
		// ksksh1.
		WriteCtrl("pht1cr=1", "pht2ct=1", "pht3lb=1", "ksww3s=1", "kswe5s=1", "kswex10s=1", "knww4s=1", "ksksh1=1");
		Engine.Frames(70);
		Assert.False(four.doordx.activeSelf);
		Assert.True(main.phonesh1.activeSelf);
		// Three photos without kdchmm still leave the counter hidden.
		Assert.False(count.objs[0].activeSelf);
	}
}
