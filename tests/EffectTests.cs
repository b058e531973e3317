// Jobs 22 to 24: motion and camera effects, light and sound effects, screens.
using System.Linq;
using UnityEngine;
using Xunit;

public class EffectTests : GameTest
{
	/// <summary>
	/// Positions are compared as strings with one decimal and invariant culture, so small float
	/// error rounds away.
	/// </summary>
	static string At(GameObject go) { return go.transform.position.ToString(); }

	[Fact]
	public void Movers_followers_and_rotators_move_their_objects_each_step()
	{
		// clip_plane is given to Player, and the main camera's far plane must drop from the stub's
		// default of 1000 to 50.
		Player(typeof(clip_plane));
		// The camera root is moved before the first frame; pos_c and the rotator must both end up
		// at (1,2,3).
		Camera.main.transform.root.position = new Vector3(1, 2, 3);
		GameObject moved = On("Moved"), limited = On("Limited"), backdrop = Make("Backdrop", new Vector3(9, 0, 0));
		var move = Make("Move", Vector3.zero, typeof(move_vector3)).GetComponent<move_vector3>();
		move.obj = moved;
		move.movement = new Vector3(0, 0, 0.5f);
		move.destroyafter = true;
		move.time = 0.5f;
		var limit = Make("Limit", Vector3.zero, typeof(move_vector3_limited)).GetComponent<move_vector3_limited>();
		limit.obj = limited;
		limit.movement = new Vector3(1, 0, 0);
		limit.time = 3;
		var self = Make("Self", Vector3.zero, typeof(move_vector3_self)).GetComponent<move_vector3_self>();
		self.movement = new Vector3(0, 1, 0);
		Make("Follower", Vector3.zero, typeof(BackdropFollower)).GetComponent<BackdropFollower>().obj = backdrop;
		GameObject posc = Make("PosC", Vector3.zero, typeof(pos_c));
		var spin = Make("Spin", Vector3.zero, typeof(SimpleObjectRotation)).GetComponent<SimpleObjectRotation>();
		spin.rotate = 50;
		var roll = Make("Roll", Vector3.zero, typeof(rotation_y)).GetComponent<rotation_y>();
		roll.rotate = 50;
		// Over ten frames, moved goes 0.5 a frame to z 5 and self goes 1 a frame to y 10, but
		// limited stops at x 3 instead of the 10 that 1 a frame would give.
		Engine.Frames(10);
		Assert.Equal("(0.0, 0.0, 5.0)", At(moved));
		Assert.Equal("(3.0, 0.0, 0.0)", At(limited));
		Assert.Equal("(0.0, 10.0, 0.0)", At(self.gameObject));
		Assert.Equal("(9.0, -2.6, 20.0)", At(backdrop));
		Assert.Equal("(1.0, 2.0, 3.0)", At(posc));
		Assert.Equal("(1.0, 2.0, 3.0)", At(spin.gameObject));
		// spin turns about y and roll turns about z, each by 10 degrees at rotate 50.
		Assert.Equal(10, spin.transform.rotation.eulerAngles.y, 2);
		Assert.Equal(10, roll.transform.rotation.eulerAngles.z, 2);
		Assert.Equal(50, Camera.main.farClipPlane);
		Engine.Frames(20);
		// destroyafter with time 0.5 must have destroyed moved by now; == null holds because a
		// destroyed Object compares equal to null.
		Assert.True(moved == null);
	}

	[Fact]
	public void The_pointer_turns_an_object_and_a_walker_keeps_its_height_above_the_terrain()
	{
		Player();
		var target = Make("Target", new Vector3(0, 0, 5));
		var arrow = Make("Arrow", Vector3.zero, typeof(rot_obj_mouse)).GetComponent<rot_obj_mouse>();
		arrow.target = target.transform;
		Input.mousePosition = new Vector3(960, 900, 0);
		// Each sample's height equals its x index, because heights[z, x] is filled with x.
		var terrain = Make("Terrain", Vector3.zero, typeof(Terrain)).GetComponent<Terrain>();
		terrain.terrainData = new TerrainData { heights = new float[10, 10] };
		for (int z = 0; z < 10; z++)
			for (int x = 0; x < 10; x++) terrain.terrainData.heights[z, x] = x;
		var walker = Make("Walker", new Vector3(2, 5, 0), typeof(ground_atc)).GetComponent<ground_atc>();
		walker.tt = terrain;
		Engine.Frame();
		Assert.Equal(90, arrow.transform.rotation.eulerAngles.z, 2);
		// At x 2 the sample is 2 and the walker must sit at 4.7, which is 2.7 above it; moved to x
		// 6, it must sit at 8.7, again 2.7 above sample 6.
		Assert.Equal(4.7f, walker.transform.position.y, 3);
		walker.transform.position = new Vector3(6, 0, 0);
		Engine.Frame();
		Assert.Equal(8.7f, walker.transform.position.y, 3);
	}

	[Fact]
	public void Shakes_jitter_around_their_origin_and_fade()
	{
		// shakeInt is static, so it is set before the player's shake component runs, and after one
		// frame it must be below 0.1.
		shake.shakeInt = 0.1f;
		Player(typeof(shake));
		var obj = Make("Box", new Vector3(5, 5, 5));
		var shaker = Make("Shaker", Vector3.zero, typeof(shake_obj)).GetComponent<shake_obj>();
		shaker.obj = obj;
		shaker.magnitude = 0.5f;
		shaker.incr = 0.5f;
		Engine.Frame();
		Vector3 p = obj.transform.position, c = Camera.main.transform.position;
		// The box must leave x 5 but stay within 1 of (5,5,5) in x and y, and the camera must stay
		// within 0.5 of height 1.
		Assert.True(p.x != 5 && System.Math.Abs(p.x - 5) <= 1 && System.Math.Abs(p.y - 5) <= 1);
		Assert.True(c.y != 1 && System.Math.Abs(c.y - 1) <= 0.5f);
		Assert.True(shake.shakeInt < 0.1f);
		Engine.Frames(10);
		Assert.InRange(System.Math.Abs(obj.transform.position.z - 5), 0, 6);
	}

	[Fact]
	public void Random_forces_push_once_their_thing_happened_until_the_stop_flag()
	{
		var one = Box("One", Vector3.zero, 1, typeof(random_force_continue_if), typeof(Rigidbody)).GetComponent<random_force_continue_if>();
		var two = Box("Two", new Vector3(10, 0, 0), 1, typeof(random_force_continue_if2), typeof(Rigidbody)).GetComponent<random_force_continue_if2>();
		two.update_check = true;
		two.keyid_stop = "stp";
		// Neither body may be pushed before the global flags are set, so one must still sit at the
		// origin.
		Engine.Frames(100);
		Assert.Equal("(0.0, 0.0, 0.0)", At(one.gameObject));
		global.thingcrazy = global.thingcrazy2 = 1;
		Engine.Frames(100);
		Assert.True(one.rigidbody.velocity.magnitude > 0 && two.rigidbody.velocity.magnitude > 0);
		// v is taken 100 frames after stp is written, and must be unchanged 100 frames later when
		// compared as a one-decimal string.
		WriteCtrl("stp=1");
		Engine.Frames(100);
		Vector3 v = two.rigidbody.velocity;
		Engine.Frames(100);
		Assert.Equal(v.ToString(), two.rigidbody.velocity.ToString());
	}

	[Fact]
	public void Lights_blink_and_sounds_follow_steps_collisions_creaks_and_splashes()
	{
		var flashLight = Make("Flash", Vector3.zero, typeof(Light), typeof(flash), typeof(AudioSource));
		flashLight.GetComponent<flash>().FlashLight = flashLight.GetComponent<Light>();
		flashLight.GetComponent<flash>().audiot = new[] { Clip(1), Clip(1), Clip(1), Clip(1) };
		var blink = Make("Blink", Vector3.zero, typeof(Light), typeof(lampeggio)).GetComponent<lampeggio>();
		blink.li = blink.GetComponent<Light>();
		blink.li.enabled = false;
		// The blinker starts off, must stay off for 60 frames, come on at the 61st and be off
		// again within 10.
		Engine.Frames(60);
		Assert.False(blink.li.enabled);
		Engine.Frame();
		Assert.True(blink.li.enabled);
		Engine.Frames(10);
		Assert.False(blink.li.enabled);
		int flashes = 0;
		// Over 2000 frames, the flash light must be on in 2 to 30 of them.
		for (int i = 0; i < 2000; i++)
		{
			Engine.Frame();
			if (flashLight.GetComponent<Light>().enabled) flashes++;
		}
		Assert.InRange(flashes, 2, 30);
		Assert.True(flashLight.audio.clip != flashLight.GetComponent<flash>().audiot[0]);

		Player();
		GameObject player = GameObject.FindWithTag("Player");
		// footsteps needs a CharacterController and two AudioSources on the player; the wood clip
		// lasts 0.2 seconds, so isPlaying ends between steps.
		player.AddComponent<CharacterController>();
		var steps = player.AddComponent<footsteps>();
		player.AddComponent<AudioSource>();
		player.AddComponent<AudioSource>();
		steps.stepWood = new[] { new AudioClip("wood", 0.2f) };
		Box("Floor", new Vector3(0, -0.5f, 0), 1).tag = "woodFloor";
		Engine.Frame();
		Engine.Press(KeyCode.W);
		Engine.Frames(25);
		Assert.Equal(2, steps.groundType);
		Assert.True(steps.footSource1.isPlaying && steps.footSource1.clip.name == "wood");
		Engine.Frames(25);
		Assert.True(steps.footSource2.isPlaying);
		Engine.Release(KeyCode.W);
		Engine.Frame();
		Engine.Press(KeyCode.W);
		// Only frames where footSource1 goes from silent to playing are counted, so a replay while
		// it is still playing adds nothing; 250 frames must give 4 steps.
		int steps1 = 0;
		for (int i = 0; i < 250; i++)
		{
			bool was = steps.footSource1.isPlaying;
			Engine.Frame();
			if (steps.footSource1.isPlaying && !was) steps1++;
		}
		Assert.Equal(4, steps1);
		Engine.Release(KeyCode.W);

		var crate = Box("Crate", new Vector3(0, 0, 20), 1, typeof(collision), typeof(Rigidbody)).GetComponent<collision>();
		crate.sounds = new[] { Clip(1) };
		Box("Wall", new Vector3(3, 0, 20), 1);
		var creak = Box("Creak", new Vector3(0, 0, 3), 1, typeof(cigolio), typeof(AudioSource)).GetComponent<cigolio>();
		creak.audio.clip = Clip(5);
		var water = Box("Water", new Vector3(-10, 0, 0), 2, typeof(water_splash)).GetComponent<water_splash>();
		water.collider.isTrigger = true;
		water.splash = Engine.Prefab(On("Splash")).transform;
		Engine.Frames(90);
		// The crate is sent at 50 toward the wall at x 3 and must play its one sound within two
		// frames.
		crate.rigidbody.velocity = new Vector3(50, 0, 0);
		Engine.Frames(2);
		Assert.True(crate.audio.isPlaying && crate.audio.clip == crate.sounds[0]);
		Host.Click("Creak");
		// Clicking the creak sets pitch 0.4 and volume 0.9; turning it 0.5 degrees about y must
		// bring the volume to 0.5 while it keeps playing.
		Assert.Equal(0.4f, creak.audio.pitch);
		Assert.Equal(0.9f, creak.audio.volume, 2);
		creak.transform.Rotate(0, 0.5f, 0);
		Engine.Frame();
		Assert.Equal(0.5f, creak.audio.volume, 2);
		Assert.True(creak.audio.isPlaying);
		// The stone falls at -50 through the water trigger, and its splash clone must appear at
		// the stone's x and z with y 0.0.
		Box("Stone", new Vector3(-10.5f, 3, 0.5f), 0.2f).AddComponent<Rigidbody>().velocity = new Vector3(0, -50, 0);
		Engine.Frames(3);
		Assert.Equal("(-10.5, 0.0, 0.5)", At(Found("Splash(Clone)")));
	}

	[Fact]
	public void Effects_remove_themselves_and_animations_play_looped_or_once()
	{
		var effect = Make("Effect", Vector3.zero, typeof(ef_destroy)).GetComponent<ef_destroy>();
		effect.timeOut = 0.5f;
		effect.detachChildren = true;
		GameObject spark = On("Spark");
		spark.transform.parent = effect.transform;
		var loop = Make("Loop", Vector3.zero, typeof(Animation), typeof(animation_play)).GetComponent<animation_play>();
		loop.anim = "idle";
		var once = Make("Once", Vector3.zero, typeof(Animation), typeof(animation_play_once)).GetComponent<animation_play_once>();
		once.anim = "fall";
		// timeOut 0.5 keeps the effect through 25 frames, and it must be gone after the 26th,
		// while detachChildren leaves the spark alive.
		Engine.Frames(25);
		Assert.False(effect == null);
		Engine.Frame();
		Assert.True(effect == null);
		Assert.False(spark == null);
		// animation_play must loop its animation and animation_play_once must play its own once,
		// as seen through the recorded play name and wrap mode.
		Assert.True(loop.animation.IsPlaying("idle") && loop.animation["idle"].wrapMode == WrapMode.Loop);
		Assert.True(once.animation.IsPlaying("fall") && once.animation["fall"].wrapMode == WrapMode.Once);
	}

	[Fact]
	public void Loading_and_game_over_screens_cover_the_screen_with_their_image_centred()
	{
		foreach (var type in new[] { typeof(load_screen), typeof(gameover_s) })
		{
			// The engine is reset for each screen type, so Engine.gui holds only that screen's
			// entries and Single finds exactly one of each texture.
			Engine.Reset();
			var screen = Make("Screen", Vector3.zero, type, typeof(selrerex_)).GetComponent(type);
			Boo.Lang.Runtime.RuntimeServices.SetProperty(screen, "neropix", new Texture { name = "black" });
			Boo.Lang.Runtime.RuntimeServices.SetProperty(screen, "img", new Texture { name = "img" });
			Boo.Lang.Runtime.RuntimeServices.SetProperty(screen, "imgtexw", 400);
			Boo.Lang.Runtime.RuntimeServices.SetProperty(screen, "imgtexh", 200);
			Engine.Frame();
			Rect black = Engine.gui.Single(r => r.text == "black").rect, img = Engine.gui.Single(r => r.text == "img").rect;
			// The black texture spans -5 to 1925 across and -5 to 1085 down, 5 beyond a 1920 by
			// 1080 area on each side; the 400 by 200 image is centred in it at (1920 - 400) / 2 =
			// 760 and (1080 - 200) / 2 = 440.
			Assert.Equal(new[] { -5f, -5f, 1930f, 1090f }, new[] { black.x, black.y, black.width, black.height });
			Assert.Equal(new[] { 760f, 440f, 400f, 200f }, new[] { img.x, img.y, img.width, img.height });
			// selrerex_ must draw the last GUI entry, after both textures.
			Assert.Equal("SELREREX - www.selrerex.example", Engine.gui.Last().text);
		}
	}
}
