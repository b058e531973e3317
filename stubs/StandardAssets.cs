// Stand-ins for Unity's Standard Assets and two common community scripts that the game's scripts
// look up by name or type. The image effects and the player controls need a renderer and a real
// player, so they are plain Behaviours that the scripts switch on and off; AutoFade and underwater
// do their work here.
using System.Collections;
using UnityEngine;

public class MouseLook : MonoBehaviour { }

public class CharacterMotor : MonoBehaviour { }

public class GrayscaleEffect : MonoBehaviour { }

public class MotionBlur : MonoBehaviour
{
	public float blurAmount;
}

/// <summary>Camera fog while the main camera is below underwaterLevel.</summary>
public class underwater : MonoBehaviour
{
	public float underwaterLevel;

	void Update()
	{
		RenderSettings.fog = Camera.main.transform.position.y < underwaterLevel;
	}
}

/// <summary>
/// Fades the screen to a color, loads a level, fades back and removes itself. Calls made while a
/// fade runs are ignored.
/// </summary>
public class AutoFade : MonoBehaviour
{
	static AutoFade running;
	Texture tex = new Texture { name = "fade" };
	Color color;
	float alpha;

	public static void LoadLevel(string level, float fadeOutTime, float fadeInTime, Color color)
	{
		if (running != null) return;
		var go = new GameObject("AutoFade");
		DontDestroyOnLoad(go);
		running = go.AddComponent<AutoFade>();
		running.color = color;
		running.StartCoroutine(running.Fade(level, fadeOutTime, fadeInTime));
	}

	IEnumerator Fade(string level, float fadeOutTime, float fadeInTime)
	{
		for (float t = 0; t < fadeOutTime; t += Time.deltaTime)
		{
			alpha = t / fadeOutTime;
			yield return null;
		}
		alpha = 1;
		Application.LoadLevel(level);
		yield return null;
		for (float t = 0; t < fadeInTime; t += Time.deltaTime)
		{
			alpha = 1 - t / fadeInTime;
			yield return null;
		}
		Destroy(gameObject);
	}

	void OnGUI()
	{
		Color c = color;
		c.a = alpha;
		GUI.color = c;
		GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), tex);
	}
}
