// Jobs 18 and 19: click interactions and placement puzzles.
using System.Linq;
using UnityEngine;
using Xunit;

public class InteractionTests : GameTest
{
	/// <summary>
	/// Boxes are 0.6 wide and 2 apart in x, so their colliders never overlap. Each gets the
	/// AudioSource and Animation the click scripts play.
	/// </summary>
	static T Clickable<T>(string name, float x) where T : Component
	{
		return Box(name, new Vector3(x, 0, 3), 0.6f, typeof(T), typeof(AudioSource), typeof(Animation)).GetComponent<T>();
	}

	[Fact]
	public void Clicks_pull_levers_animate_spawn_answer_and_type_text()
	{
		// The Rings click moves wrngswh from 1 to 2.
		WriteCtrl("oftlp1=1", "wrngswh=1", "wddrngf=1");
		Player();
		var lever = Clickable<leverpull>("Lever", -6);
		lever.keyid = "lvp01f1p4";
		lever.objs = new[] { Off("Lamp") };
		var box = Clickable<ClickAnimator>("Box", -4);
		box.keyid = "bx1";
		box.animation.clip = "open";
		var spawner = Clickable<ClickItemSpawner>("Spawner", -2);
		spawner.keyid = "sp1";
		// Engine.Prefab makes a template, so clicks spawn copies named with the "(Clone)" suffix
		// that Found looks up below.
		spawner.pick = Engine.Prefab(Make("Item", Vector3.zero));
		spawner.call1 = Clip(5);
		var phone = Clickable<answer_phone_normal>("Phone", 0);
		phone.keyid = "phnrs";
		phone.pick = Engine.Prefab(Make("Receiver", Vector3.zero));
		phone.call1 = Clip(5);
		var rings = Clickable<EntryZoneSwitch>("Rings", 2);
		rings.keyid1 = "an1";
		rings.keyid2 = "an2";
		rings.Answer1 = Off("Answer1");
		rings.Answer2 = Off("Answer2");
		rings.cuori = Off("Hearts");
		rings.audio.clip = Clip(5);
		var say = Clickable<say_text>("Sign", 4);
		say.testo = "Closed.";
		Engine.Frame();
		Host.Click("Lever");
		Host.Click("Box");
		Host.Click("Spawner");
		// The second click spawns nothing more; only one Item(Clone) exists at the end.
		Host.Click("Spawner");
		Host.Click("Phone");
		Host.Click("Rings");
		Host.Click("Sign");
		// Ten frames let the animations, audio and typed text start before the checks.
		Engine.Frames(10);
		Assert.True(lever.objs[0].activeSelf && lever.animation.IsPlaying("leverpull"));
		Assert.True(box.animation.IsPlaying("open"));
		// Vector3.ToString rounds to one decimal, so the clone is checked to sit at the spawner's
		// position at that precision.
		Assert.Equal(new Vector3(-2, 0, 3).ToString(), Found("Item(Clone)").transform.position.ToString());
		Assert.True(spawner.audio.isPlaying && spawner.audio.clip == spawner.call1);
		Assert.NotNull(Found("Receiver(Clone)"));
		Assert.True(phone.audio.isPlaying && phone.audio.clip == phone.call1);
		Assert.True(rings.Answer1.activeSelf && rings.Answer2.activeSelf && rings.cuori.activeSelf && rings.audio.isPlaying);
		Assert.Equal(new[] { "Closed." }, Texts);
		// Every keyid is saved as 1. The Rings click sets both of its keys at once.
		Assert.All(new[] { "lvp01f1p4", "bx1", "sp1", "phnrs", "an1", "an2" }, k => Assert.Equal("1", Ctrl(k)));
		Assert.Equal("2", Ctrl("wrngswh"));
		Assert.Single(UnityEngine.Object.FindObjectsOfType(typeof(GameObject)), o => o.name == "Item(Clone)");
	}

	[Fact]
	public void A_note_opens_on_release_with_input_off_and_closes_on_the_next_release()
	{
		Player(typeof(cursor_cs), typeof(MotionBlur));
		var note = Box("Note", new Vector3(0, 0, 3), 0.6f, typeof(read_note), typeof(AudioSource)).GetComponent<read_note>();
		note.testo = new[] { "Dear M.,", "run." };
		note.Background = new Texture { name = "paper" };
		Engine.Frame();
		// The note opens on release. The text lines are joined with newlines, and the background
		// texture's name appears among the GUI records.
		Host.Click("Note");
		Assert.Contains("Dear M.,\nrun.\n", Texts);
		Assert.Contains("paper", Texts);
		// Player movement and the cursor are off while reading. The second click turns the cursor
		// back on.
		Assert.False(((Behaviour)GameObject.FindWithTag("Player").GetComponent("CharacterMotor")).enabled);
		Assert.False(Camera.main.GetComponent<cursor_cs>().enabled);
		Host.Click("Note");
		Assert.DoesNotContain("paper", Texts);
		Assert.True(Camera.main.GetComponent<cursor_cs>().enabled);
	}

	/// <summary>
	/// The tag equals the name, so trigger scripts that check tags and Found, which matches names,
	/// both see the piece.
	/// </summary>
	static GameObject Piece(string tag, Vector3 position)
	{
		GameObject piece = Box(tag, position, 0.2f);
		piece.tag = tag;
		return piece;
	}

	[Fact]
	public void Placing_the_pieces_in_their_triggers_solves_the_puzzles()
	{
		// Static counters outlive each test instance, so they are zeroed before the puzzle starts.
		apparecchia_piatto.app_piatto = apparecchia_bicchiere.app_bicchiere = 0;
		Player(typeof(underwater));
		// With underwaterLevel at 10, the camera at height 0 counts as under water, and fog is on
		// after the first frame.
		Camera.main.GetComponent<underwater>().underwaterLevel = 10;
		var cone = Box("ConeSlot", new Vector3(10, 0, 0), 1, typeof(IronConeTrigger)).GetComponent<IronConeTrigger>();
		cone.collider.isTrigger = true;
		cone.keyid = "cn1";
		cone.conein = Off("ConeIn");
		cone.fire = On("Fire");
		cone.spegnifire = Off("Smoke");
		var teddy = Box("TeddySlot", new Vector3(20, 0, 0), 1, typeof(TeddyHeadTrigger), typeof(AudioSource)).GetComponent<TeddyHeadTrigger>();
		teddy.collider.isTrigger = true;
		teddy.keyid = "tdin1bxgy";
		teddy.teddyin = Off("TeddyIn");
		teddy.EffectObject = Off("Effect");
		teddy.testa = On("Head");
		var plate = Box("PlateSlot", new Vector3(30, 0, 0), 1, typeof(apparecchia_piatto)).GetComponent<apparecchia_piatto>();
		plate.collider.isTrigger = true;
		plate.keyid = "pt1";
		var glass = Box("GlassSlot", new Vector3(40, 0, 0), 1, typeof(apparecchia_bicchiere)).GetComponent<apparecchia_bicchiere>();
		glass.collider.isTrigger = true;
		glass.keyid = "bc1";
		var table = Make("Table", Vector3.zero, typeof(apparecchiato), typeof(AudioSource)).GetComponent<apparecchiato>();
		table.keyid = "tb1";
		table.old = On("Bare");
		table.newo = Off("Laid");
		var alien = Box("Altar", new Vector3(50, 0, 0), 2, typeof(check_5obj_alien)).GetComponent<check_5obj_alien>();
		alien.keyid = "al5";
		alien.act = Off("Portal");
		alien.deact = Camera.main.gameObject;
		GameObject[] five = { On("O1"), On("O2"), On("O3"), On("O4"), On("O5") };
		alien.FirstObject = five[0];
		alien.SecondObject = five[1];
		alien.ThirdObject = five[2];
		alien.FourthObject = five[3];
		alien.FifthObject = five[4];
		Engine.Frame();
		Assert.True(RenderSettings.fog);

		// Pieces start 3 units in front of their slots, outside the unit trigger boxes, so this
		// frame changes nothing.
		GameObject ironCone = Piece("iron_cone", new Vector3(10, 0, 3));
		GameObject head = Piece("teddyhead", new Vector3(20, 0, 3));
		GameObject dish = Piece("piatto", new Vector3(30, 0, 3));
		Piece("bicchiere", new Vector3(40, 0, 3));
		Engine.Frame();
		Assert.True(cone != null && table.old.activeSelf);
		ironCone.transform.position = new Vector3(10, 0, 0);
		head.transform.position = new Vector3(20, 0, 0);
		dish.transform.position = new Vector3(30, 0, 0);
		Found("bicchiere").transform.position = new Vector3(40, 0, 0);
		Engine.Frame();
		// Destroyed components compare equal to null through Unity's == overload, yet their fields
		// stay readable, which the next line relies on.
		Assert.True(cone == null && teddy == null && plate == null && glass == null);
		Assert.True(cone.conein.activeSelf && cone.spegnifire.activeSelf && teddy.teddyin.activeSelf && teddy.EffectObject.activeSelf);
		Assert.False(ironCone.activeSelf || cone.fire.activeSelf || teddy.testa.activeSelf);
		// Sixty frames after the pieces are placed the table swaps from Bare to Laid. tb1 reads
		// "empty" until 340 more frames have written 1 to every key.
		Assert.Equal(1, global.thingcrazy2);
		Engine.Frames(60);
		Assert.True(table.newo.activeSelf && !table.old.activeSelf);
		Assert.Equal("empty", Ctrl("tb1"));
		Engine.Frames(340);
		Assert.All(new[] { "cn1", "tdin1bxgy", "pt1", "bc1", "tb1" }, k => Assert.Equal("1", Ctrl(k)));

		// All five objects inside the 2-unit altar box at once turn on the portal and destroy both
		// the altar script and the five objects.
		foreach (GameObject o in five) o.transform.position = new Vector3(50, 0, 0.5f);
		Engine.Frame();
		Assert.True(alien.act.activeSelf && alien == null && five.All(o => o == null));
		// The altar's deact object is the camera here. One frame after it acts, fog is off.
		Engine.Frame();
		Assert.False(RenderSettings.fog);
		Assert.Equal("1", Ctrl("al5"));
	}
}
