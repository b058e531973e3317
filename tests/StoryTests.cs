// Jobs 20 and 21: the endings and the timed swaps.
using System.Linq;
using Boo.Lang.Runtime;
using UnityEngine;
using Xunit;

public class StoryTests : GameTest
{
	/// <summary>
	/// SetProperty sets the eight numbered clips, animation names and delays by a name built from
	/// the loop counter. Delay n is n seconds.
	/// </summary>
	static say_text_end Ending()
	{
		var end = Make("End", Vector3.zero, typeof(say_text_end), typeof(AudioSource), typeof(Animation)).GetComponent<say_text_end>();
		end.level = "other";
		for (int n = 1; n <= 8; n++)
		{
			RuntimeServices.SetProperty(end, "EndClip" + n, new AudioClip("clip" + n, 60));
			RuntimeServices.SetProperty(end, "anim" + n, "end" + n);
			RuntimeServices.SetProperty(end, "second" + n, (float)n);
		}
		return end;
	}

	[Fact]
	public void The_ending_types_its_text_plays_its_clip_and_animation_and_loads_the_level_after_its_seconds()
	{
		// These flags choose ending 2, whose delay is shortened to 1.5 seconds.
		WriteCtrl("wrngswh=2", "wddrngf=2");
		var end = Ending();
		end.second2 = 1.5f;
		// The 32-character line is typed one character a frame, so it is complete after 32 frames.
		Engine.Frames(32);
		Assert.Equal("The kingdom of darkness is over.", Texts.Single());
		Assert.True(end.animation.IsPlaying("end2"));
		Assert.True(end.audio.isPlaying && end.audio.clip.name == "clip2");
		// The fade object is absent at frame 47 and present by frame 52.
		Engine.Frames(15);
		Assert.Null(Found("AutoFade"));
		Engine.Frames(5);
		Assert.NotNull(Found("AutoFade"));
		UntilLevel("other");
	}

	[Theory]
	[InlineData("wddrngf=2", "tdin1bxgy=1", "", 1, "Now I'm talking to you")]
	[InlineData("wddrngf=2", "", "", 2, "The kingdom of darkness")]
	[InlineData("", "tdin1bxgy=1", "", 3, "It's been a while since")]
	[InlineData("", "", "", 4, "This nightmare is over.")]
	[InlineData("wddrngf=2", "tdin1bxgy=1", "lvp01f1p4=1", 5, "The light is here, it'")]
	[InlineData("wddrngf=2", "", "lvp01f1p4=1", 6, "What am I doing here?")]
	[InlineData("", "tdin1bxgy=1", "lvp01f1p4=1", 7, "This Light, for me und")]
	[InlineData("", "", "lvp01f1p4=1", 8, "I have a void in my he")]
	public void Four_flags_choose_one_of_eight_endings(string rings, string teddy, string lever, int n, string start)
	{
		// Ending n = 1, plus 1 without the teddy flag, plus 2 without the rings flag, plus 4 with
		// the lever flag. For example, all three flags give 1 + 0 + 0 + 4 = 5.
		WriteCtrl("wrngswh=2", rings, teddy, lever);
		var end = Ending();
		// After start.Length frames, exactly start has been typed.
		Engine.Frames(start.Length);
		Assert.Equal(start, Texts.Single());
		Assert.Equal("clip" + n, end.audio.clip.name);
		Assert.True(end.animation.IsPlaying("end" + n));
		// At 50 frames a second, the fade is absent at frame n * 50 - 1 and present by n * 50 + 1.
		Engine.Frames(n * 50 - start.Length - 1);
		Assert.Null(Found("AutoFade"));
		Engine.Frames(2);
		Assert.NotNull(Found("AutoFade"));
	}

	[Fact]
	public void The_two_short_endings_type_their_text_and_the_second_hides_the_player()
	{
		Player();
		Make("End1", Vector3.zero, typeof(say_text_end1));
		Engine.Frames(16);
		// The first short ending's text begins with six tabs and is fully typed within 16 frames.
		Assert.Equal("\t\t\t\t\t\tSo I died.", Texts.Single());
		Make("End2", Vector3.zero, typeof(say_text_end2));
		Engine.Frames(7);
		// The second short ending removes the Player-tagged object within 7 frames, while its text
		// is still being typed.
		Assert.Null(GameObject.FindWithTag("Player"));
		Assert.Contains("It was ", Texts);
	}

	[Fact]
	public void Timed_swaps_happen_after_their_delay_and_the_player_comes_back_at_the_timer()
	{
		Player(typeof(AudioListener));
		GameObject player = GameObject.FindWithTag("Player");
		// The listener starts disabled, so the later assert shows the timer turning it back on.
		Camera.main.GetComponent<AudioListener>().enabled = false;
		var delayed = Make("Delayed", Vector3.zero, typeof(DelayedObjectSwap)).GetComponent<DelayedObjectSwap>();
		delayed.timesec = 0.5f;
		delayed.newo = Off("New1");
		delayed.DisabledObject = On("Old1");
		var started = Make("Started", Vector3.zero, typeof(StartDelayedObjectSwap)).GetComponent<StartDelayedObjectSwap>();
		started.timesec = 1;
		started.newo = Off("New2");
		started.DisabledObject = On("Old2");
		var timer = Make("Timer", new Vector3(4, 0, 4), typeof(PlayerSwapTimer)).GetComponent<PlayerSwapTimer>();
		timer.newo = Off("Cutscene");
		timer.time = 5;
		timer.timeact = 10;
		// The timer hides the player on the first frame. Its time and timeact count frames: the
		// cutscene is on by frame 5, and the player returns by frame 10 at the timer's position.
		Engine.Frame();
		Assert.False(player.activeSelf);
		Engine.Frames(4);
		Assert.True(timer.newo.activeSelf);
		Engine.Frames(5);
		Assert.True(player.activeSelf);
		Assert.False(timer.gameObject.activeSelf);
		Assert.Equal("(4.0, 0.0, 4.0)", player.transform.position.ToString());
		Assert.True(Camera.main.GetComponent<AudioListener>().enabled);
		// timesec counts seconds at 50 frames each. 0.5 swaps on frame 26 and not 25, and 1 swaps
		// by frame 51.
		Engine.Frames(15);
		Assert.False(delayed.newo.activeSelf);
		Engine.Frames(1);
		Assert.True(delayed.newo.activeSelf && !delayed.DisabledObject.activeSelf);
		Assert.False(started.newo.activeSelf);
		Engine.Frames(25);
		Assert.True(started.newo.activeSelf && !started.DisabledObject.activeSelf);
	}
}
