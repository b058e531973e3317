/*
 * Plays one of eight endings when the scene starts. Start reads four keys from ctrl.ini, picks the
 * ending that matches their combination, plays its clip and animation, and types its text
 * mid-screen one character per fixed step. A coroutine started alongside waits that ending's
 * seconds, then calls AutoFade.LoadLevel with level.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class say_text_end : MonoBehaviour
{
	public GUISkin guiskin;
	/// <summary>
	/// This starts positive, so typing begins at once. After the last character it counts 2200 more
	/// fixed steps before the label is cleared.
	/// </summary>
	private int show = 2200;
	private float pp;
	private string testo = string.Empty;
	private string text = string.Empty;
	public string level = string.Empty;
	public SimpleDictionary Config = new SimpleDictionary();
	/// <summary>
	/// Whole seconds before lev calls AutoFade.LoadLevel, taken from the chosen secondN.
	/// </summary>
	private int sec;
	
	/// <summary>
	/// Ending N reads EndClipN, animN and secondN as one group.
	/// </summary>
	public AudioClip EndClip1;
	public string anim1 = string.Empty;
	public float second1 = 30f;
	
	public AudioClip EndClip2;
	public string anim2 = string.Empty;
	public float second2 = 30f;
	
	public AudioClip EndClip3;
	public string anim3 = string.Empty;
	public float second3 = 30f;
	
	public AudioClip EndClip4;
	public string anim4 = string.Empty;
	public float second4 = 30f;
	
	public AudioClip EndClip5;
	public string anim5 = string.Empty;
	public float second5 = 30f;
	
	public AudioClip EndClip6;
	public string anim6 = string.Empty;
	public float second6 = 30f;
	
	public AudioClip EndClip7;
	public string anim7 = string.Empty;
	public float second7 = 30f;
	
	public AudioClip EndClip8;
	public string anim8 = string.Empty;
	public float second8 = 30f;

	public virtual void Start()
	{
		// The eight branches cover each combination once: whether the first two keys both equal
		// "2", whether the third is "1", and whether the fourth is "1". Exactly one branch runs,
		// so one clip plays and one coroutine starts.
		Config.Load("ctrl.ini");
		// Both first keys "2", third "1", fourth not "1": ending 1.
		if (Config.Get("wrngswh") == "2" && Config.Get("wddrngf") == "2" && Config.Get("tdin1bxgy") == "1" && !(Config.Get("lvp01f1p4") == "1"))
		{
			testo = "Now I'm talking to you because there is the Light, and I'm part of it.\n\nI was the last of a long line of people who suffered and hoped to live a happy and joyful life...\nnipped by a ray of darkness that struck straight into their hearts.\nBut now all this people are free.\nThey are no longer in the dark, and they will live forever.\n\n[1]";
			audio.clip = EndClip1;
			audio.Play();
			animation.Play(anim1);
			// The float is truncated, so a second1 of 30.9 waits 30 seconds.
			sec = (int) second1;
			StartCoroutine(lev());
		}
		// Both first keys "2", and neither the third nor the fourth "1": ending 2.
		if (Config.Get("wrngswh") == "2" && Config.Get("wddrngf") == "2" && !(Config.Get("tdin1bxgy") == "1") && !(Config.Get("lvp01f1p4") == "1"))
		{
			testo = "The kingdom of darkness is over.\nNow the world looks so nice, everyone will return to normal.\n\nAlso I am happy, my sacrifice has given light to souls which had not remained more than their shadow.\nUnfortunately, not everyone is on his way to the Light now, there are people, of which it will remain just a faded memory.\n\n[2]";
			audio.clip = EndClip2;
			audio.Play();
			animation.Play(anim2);
			sec = (int) second2;
			StartCoroutine(lev());
		}
		// Either of the first two keys not "2", third "1", fourth not: ending 3.
		if (!(Config.Get("wrngswh") == "2") || !(Config.Get("wddrngf") == "2"))
		{
			if (Config.Get("tdin1bxgy") == "1" && !(Config.Get("lvp01f1p4") == "1"))
			{
				testo = "It's been a while since I saw the sun shine...\nIt illuminates every corner of the world and nothing is more in the dark, at least from this point on.\n\nHowever I have a strange feeling, as if I had forgotten something ... is a lousy feeling .. it seems that not all the darkness have been sent away from here.\nIf there is still a soul that is sinking into oblivion, please forgive me.\n\n[3]";
				audio.clip = EndClip3;
				audio.Play();
				animation.Play(anim3);
				sec = (int) second3;
				StartCoroutine(lev());
			}
		}
		// Either of the first two not "2", and neither the third nor the fourth "1": ending 4.
		if (!(Config.Get("wrngswh") == "2") || !(Config.Get("wddrngf") == "2"))
		{
			if (!(Config.Get("tdin1bxgy") == "1") && !(Config.Get("lvp01f1p4") == "1"))
			{
				testo = "This nightmare is over.\nAn insurmountable wall has been drawn between the kingdom of light and the shadows.\n\nThe darkness reigned on this earth for a long time and has corrupted thousands of souls that now even the purest Light can save.\nIt is not fair. Why them?\nI want to go back and try to bring the light to them too...\n\n[4]";
				audio.clip = EndClip4;
				audio.Play();
				animation.Play(anim4);
				sec = (int) second4;
				StartCoroutine(lev());
			}
		}
		// All four keys match, with both first keys "2" and the others "1": ending 5.
		if (Config.Get("wrngswh") == "2" && Config.Get("wddrngf") == "2" && Config.Get("tdin1bxgy") == "1" && Config.Get("lvp01f1p4") == "1")
		{
			testo = "The light is here, it's back among you, make sure that it fill your hearts and it send away the evil and the darkness.\n\nIt's true that is thanks to me that all this happened, but it is also true that some people have died by my hand, and I can not accept this.\nMaybe it's a good thing that I am no longer here, at least now I can hug my family again.\n\n[5]";
			audio.clip = EndClip5;
			audio.Play();
			animation.Play(anim5);
			sec = (int) second5;
			StartCoroutine(lev());
		}
		// Both first keys "2", third not "1", fourth "1": ending 6.
		if (Config.Get("wrngswh") == "2" && Config.Get("wddrngf") == "2" && !(Config.Get("tdin1bxgy") == "1") && Config.Get("lvp01f1p4") == "1")
		{
			testo = "What am I doing here?\nI have killed, and I have the remorse for not having done everything possible for my people.\n\nBy doing so I killed myself, inwardly.\n\nThe Light, so warm and shining, is heating everything ...\nEverything except my heart, which is still cold.";
			audio.clip = EndClip6;
			audio.Play();
			animation.Play(anim6);
			sec = (int) second6;
			StartCoroutine(lev());
		}
		// Either of the first two not "2", third and fourth both "1": ending 7.
		if (!(Config.Get("wrngswh") == "2") || !(Config.Get("wddrngf") == "2"))
		{
			if (Config.Get("tdin1bxgy") == "1" && Config.Get("lvp01f1p4") == "1")
			{
				testo = "This Light, for me undeserved, is burning, burning in my heart, and it is hurting my soul.\nI'm looking at the world in a mirror and I see you, behind me, covered with a shining aura.\n\nI see the world wrapped in a light that warms it, and then I see myself and my soul:\nHalf of it is happy, while the other half is crying and it will never stop.";
				audio.clip = EndClip7;
				audio.Play();
				animation.Play(anim7);
				sec = (int) second7;
				StartCoroutine(lev());
			}
		}
		// Either of the first two not "2", third not "1", fourth "1": ending 8.
		if (!(Config.Get("wrngswh") == "2") || !(Config.Get("wddrngf") == "2"))
		{
			if (!(Config.Get("tdin1bxgy") == "1") && Config.Get("lvp01f1p4") == "1")
			{
				testo = "I have a void in my heart that nothing can fill.\n'There are still seats next to me, come here souls without peace, I will guide you.'\n\nNo one came, because no one can see in the dark.\n\nWhat I'm feeling is a strange sentiment in which joy and hope fight against hate and anger.\nIn this mess you have been saved, I'm not because I will live forever with the thought that at least one other life could have been saved.\n\n[8]";
				audio.clip = EndClip8;
				audio.Play();
				animation.Play(anim8);
				sec = (int) second8;
				StartCoroutine(lev());
			}
		}
	}

	public virtual void FixedUpdate()
	{
		// One character of testo is added per fixed step. Once pp reaches the length, each step
		// lowers show instead, so a 300-character text lasts 300 + 2200 steps.
		if (show > 0)
		{
			if (!(pp < testo.Length))
			{
				show = show - 1;
			}
		}

		// After the countdown the label is cleared and stays empty, since nothing in this class
		// sets show again.
		if (show <= 0)
		{
			text = string.Empty;
			pp = 0;
		}

		if (show > 0)
		{
			if (!(pp >= testo.Length))
			{
				text = RuntimeServices.op_Addition(text, testo[(int) pp]);
			}
			pp += 1;
		}
	}

	public virtual void OnGUI()
	{
		if (show > 0)
		{
			GUI.skin = guiskin;
			// The shared label style is switched to centred text and returned to UpperLeft after
			// drawing, so other labels that use this skin keep their alignment.
			GUI.skin.label.alignment = TextAnchor.MiddleCenter;
			GUI.color = Color.white;
			// The box is 1200 by 1000 at (width/2-600, height/2-400). On a 1920x1080 screen that
			// is (360, 140).
			GUI.Label(new Rect((Screen.width / 2) - (600), (Screen.height / 2) - (400), 1200, 1000), text);
			GUI.skin.label.alignment = TextAnchor.UpperLeft;
		}
	}

	/// <summary>
	/// Started only from the matched branch in Start. It waits sec seconds, then passes level to
	/// AutoFade.LoadLevel.
	/// </summary>
	public virtual IEnumerator lev()
	{
		yield return new WaitForSeconds(sec);
		AutoFade.LoadLevel(level, 1, 2, Color.white);
	}

	public virtual void Main()
	{
	}
}
