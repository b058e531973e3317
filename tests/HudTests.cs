// Jobs 6 to 10: inventory, flashlight and HUD, battery charger, crosshair effects, vitality.
using System.Linq;
using UnityEngine;
using Xunit;

public class HudTests : GameTest
{
	/// <summary>
	/// Labels and Icons read the GUI records of the most recent frame only, so each assert sees
	/// only what that frame drew.
	/// </summary>
	static string[] Labels { get { return Engine.gui.Where(r => r.kind == "Label").Select(r => r.text).ToArray(); } }
	static string[] Icons { get { return Engine.gui.Where(r => r.kind == "DrawTexture").Select(r => r.text).ToArray(); } }

	[Fact]
	public void Tab_lists_the_flagged_items_then_photon_cores_and_keys()
	{
		// Three flags set to 1 and one set to 0. The 0 flag adds no entry, so with the photon and
		// key counts four labels appear.
		WriteCtrl("lpilfh=1", "e01vvsm=1", "pht2ct=1", "shpalcgy=0");
		global.phot = 2;
		global.keys = 3;
		Player(typeof(inventory));
		// Seven textures, so icon indices up to 6 exist. The icons asserted below are picked by
		// index, not in array order.
		Camera.main.GetComponent<inventory>().item = Textures(7);
		Engine.Frame();
		Host.Press(KeyCode.Tab);
		Assert.Equal(new[] { "A Flashlight.", "I have 2 Photon core(s).", "Evidence 01: The disappearance of M. Jefferson is not the only one that occurred here.", "I have 3 key(s)." }, Labels);
		Assert.Equal(new[] { "t0", "t6", "t2", "t3" }, Icons);
		// The list is drawn only on the frame Tab is pressed. The next frame draws nothing.
		Engine.Frame();
		Assert.Empty(Labels);
	}

	/// <summary>
	/// Eight textures cover battery levels 0 to 7, one icon per level.
	/// </summary>
	static Light Flashlight()
	{
		Player(typeof(Light), typeof(battery_level));
		var battery = Camera.main.GetComponent<battery_level>();
		battery.luce = Camera.main.GetComponent<Light>();
		battery.tex = Textures(8);
		return battery.luce;
	}

	[Fact]
	public void F_switches_the_owned_light_which_drains_the_battery_shown_on_the_HUD()
	{
		// F only acts when this is 1. The next test leaves it at 0.
		global.hailaluce = 1;
		Light light = Flashlight();
		Engine.Frame();
		Host.Press(KeyCode.F);
		Assert.True(light.enabled);
		// At 50 frames a second, 100 lit frames cost one unit. 7 becomes 6, and the icon drawn is
		// texture 6, the one matching the level.
		Engine.Frames(100);
		Assert.Equal(6, global.battery);
		Assert.Equal(new[] { "t6" }, Icons);
		Assert.Equal(new[] { "100%" }, Labels);
		Host.Press(KeyCode.F);
		Assert.False(light.enabled);
		// With the light off, the battery holds at 6 over 200 frames, so the drain depends on the
		// light being on.
		Engine.Frames(200);
		Assert.Equal(6, global.battery);
	}

	[Fact]
	public void Without_a_flashlight_F_does_nothing_and_the_last_unit_flickers()
	{
		Light light = Flashlight();
		Engine.Frame();
		Host.Press(KeyCode.F);
		// With no flashlight owned, F leaves lucecam at 0 and no battery icon is drawn.
		Assert.Equal(0, global.lucecam);
		Assert.Empty(Icons);
		global.lucecam = 1;
		global.battery = 2;
		// From 2 units, 101 frames drain one. At the last unit the light goes off, and it is back
		// on 400 frames later.
		Engine.Frames(101);
		Assert.Equal(1, global.battery);
		Assert.False(light.enabled);
		Engine.Frames(400);
		Assert.True(light.enabled);
	}

	[Fact]
	public void A_torch_off_zone_switches_the_light_off_and_saves_its_flag()
	{
		global.lucecam = 1;
		Player();
		Box("Zone", new Vector3(0, 0, 5), 2, typeof(torch_off)).GetComponent<torch_off>().keyid = "trchf";
		Engine.Frame();
		Assert.Equal(1, global.lucecam);
		Host.Walk("Zone");
		Assert.Equal(0, global.lucecam);
		Assert.Equal("1", Ctrl("trchf"));
	}

	[Fact]
	public void Holding_the_click_on_the_charger_charges_to_7_with_a_typed_message()
	{
		global.hailaluce = 1;
		global.battery = 5;
		Player();
		Box("Charger", new Vector3(0, 0, 1.5f), 1, typeof(battery_charge), typeof(AudioSource));
		Engine.Frame();
		// The mouse button stays held until Engine.Release below, and charging goes on only while
		// it is held.
		Engine.Press(KeyCode.Mouse0);
		Engine.Frames(3);
		Assert.Equal(new[] { "Ch" }, Labels);
		Engine.Frames(27);
		Assert.Equal(new[] { "Charging battery... 5/7" }, Labels);
		// Checkpoints: 6 after 71 frames in all, still 6 at 170 and 7 by 191. At 7 the text turns
		// to the full-battery message.
		Engine.Frames(41);
		Assert.Equal(6, global.battery);
		Assert.Equal(new[] { "Charging battery... 6/7" }, Labels);
		Engine.Frames(99);
		Assert.Equal(6, global.battery);
		Engine.Frames(21);
		Assert.Equal(7, global.battery);
		Assert.Equal(new[] { "Battery is full." }, Labels);
		Engine.Release(KeyCode.Mouse0);
		Engine.Frame();
		Assert.Empty(Labels);
	}

	[Fact]
	public void Crosshair_draws_the_dot_and_vitality_drives_blur_breath_regain_and_cap()
	{
		WriteCtrl("lpilfh=1", "greysshdd=1");
		global.vita = 40;
		Player(typeof(cursor_cs), typeof(MotionBlur), typeof(GrayscaleEffect));
		Camera.main.GetComponent<GrayscaleEffect>().enabled = false;
		Engine.Frame();
		Assert.True(Camera.main.GetComponent<GrayscaleEffect>().enabled);
		// Blur 0.6 equals (100 - 40) / 100 for vitality 40.
		Assert.Equal(0.6f, Camera.main.GetComponent<MotionBlur>().blurAmount, 3);
		Assert.Equal(1 / 3f, Camera.main.audio.volume, 3);
		Assert.Equal(1.1f, Camera.main.audio.pitch, 3);
		// One frame regains 0.005 points.
		Assert.Equal(40.005f, global.vita, 3);
		Rect dot = Engine.gui.Single().rect;
		// The dot is 2 by 2 at 959, 539, so its centre is 960, 540.
		Assert.Equal(new[] { 959f, 539f, 2f, 2f }, new[] { dot.x, dot.y, dot.width, dot.height });
		Assert.Equal(0, global.hailaluce);
		Engine.Frames(61);
		Assert.Equal(1, global.hailaluce);
		// Vitality above 100 is cut back to 100 within one frame.
		global.vita = 150;
		Engine.Frame();
		Assert.Equal(100, global.vita);
	}

	[Fact]
	public void Damage_zone_drains_vitality_to_the_low_vitality_event_and_the_death_level_which_resets_it()
	{
		Engine.RegisterLevel("gameover", () => Make("Reset", Vector3.zero, typeof(ResetVitality)));
		Player();
		Box("Damage", Vector3.zero, 2, typeof(life_decrease_zone)).GetComponent<life_decrease_zone>().dec = 10;
		var low = Make("Low", Vector3.zero, typeof(LowVitalityTrigger)).GetComponent<LowVitalityTrigger>();
		low.keyid = "lwvt1";
		low.EffectObject = Off("Effect");
		Make("Loader", Vector3.zero, typeof(VitalityLevelLoader)).GetComponent<VitalityLevelLoader>().level = "gameover";
		// With dec 10 in the zone, the low-vitality trigger stays idle for 8 frames and fires on
		// the ninth. It turns on its effect, switches itself off and saves its flag.
		Engine.Frames(8);
		Assert.False(low.EffectObject.activeSelf);
		Engine.Frame();
		Assert.True(low.EffectObject.activeSelf);
		Assert.False(low.gameObject.activeSelf);
		Assert.Equal("1", Ctrl("lwvt1"));
		// Damage is switched off so vitality can be set by hand. At 1.5 nothing loads in 100
		// frames; at 1 the fade to gameover starts.
		Found("Damage").SetActive(false);
		global.vita = 1.5f;
		Engine.Frames(100);
		Assert.Null(Found("AutoFade"));
		global.vita = 1;
		UntilLevel("gameover");
		Engine.Frame();
		Assert.Equal(100, global.vita);
	}

	[Fact]
	public void Medikit_heals_50_over_50_frames_and_saves_its_flag()
	{
		global.vita = 30;
		Player();
		Box("Kit", new Vector3(0, 0, 1.5f), 1, typeof(pickup_medikit), typeof(AudioSource)).GetComponent<pickup_medikit>().keyid = "mdk1";
		Engine.Frame();
		Host.Click("Kit");
		// Healing is spread over 50 frames. 62 is a reading partway through, and 80 is the value
		// once it finishes.
		Engine.Frames(30);
		Assert.Equal(62, global.vita);
		Assert.Equal(new[] { "Medic kit +50%" }, Labels);
		Engine.Frames(30);
		Assert.Equal(80, global.vita);
		Assert.Equal("1", Ctrl("mdk1"));
	}
}
