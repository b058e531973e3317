// Stand-in for the Unity engine (UnityEngine), not the engine itself: the immediate-mode GUI. Nothing
// is rendered; every call is recorded for the frame (Engine.gui) so the host can show the screen as
// text, and Button, Toggle and HorizontalSlider answer a left click inside their rect.
using System.Globalization;

namespace UnityEngine
{
	public class GUIRecord
	{
		public string kind, text;
		public Rect rect;
	}

	public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }

	public enum ScaleMode { StretchToFill, ScaleAndCrop, ScaleToFit }

	public class GUIStyle
	{
		public TextAnchor alignment;
	}

	public class GUISkin : Object
	{
		public GUIStyle label = new GUIStyle();
	}

	public static class GUI
	{
		static GUISkin current;
		internal static GUISkin builtin = new GUISkin();

		/// <summary>Setting null restores the default skin.</summary>
		public static GUISkin skin { get { return current ?? builtin; } set { current = value; } }
		public static Color color = Color.white;

		public static void Label(Rect position, string text) { Engine.Draw("Label", position, text); }

		public static bool Button(Rect position, string text)
		{
			Engine.Draw("Button", position, text);
			return Clicked(position);
		}

		public static void DrawTexture(Rect position, Texture image) { DrawTexture(position, image, ScaleMode.StretchToFill); }
		public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode) { Engine.Draw("DrawTexture", position, image == null ? "" : image.name); }

		/// <summary>A left click this frame inside the rect; GUI y runs down from the top of the screen.</summary>
		internal static bool Clicked(Rect r)
		{
			return Input.GetMouseButtonDown(0) && r.Contains(new Vector3(Input.mousePosition.x, Screen.height - Input.mousePosition.y, 0));
		}
	}

	/// <summary>Controls stack down the current area, or along a row between BeginHorizontal and EndHorizontal.</summary>
	public static class GUILayout
	{
		static Rect area;
		static float cx, cy;
		static bool row;

		internal static void Reset()
		{
			area = new Rect(0, 0, Screen.width, Screen.height);
			cx = cy = 0;
			row = false;
		}

		static Rect Next(float height)
		{
			Rect r = row ? new Rect(area.x + cx, area.y + cy, 100, height) : new Rect(area.x, area.y + cy, area.width, height);
			if (row) cx += 104;
			else cy += height + 4;
			return r;
		}

		public static void BeginArea(Rect screenRect) { area = screenRect; cx = cy = 0; }
		public static void EndArea() { Reset(); }
		public static void BeginHorizontal() { row = true; cx = 0; }
		public static void EndHorizontal() { row = false; cy += 24; }

		public static void Label(string text) { Engine.Draw("Label", Next(20), text); }
		public static void Label(Texture image) { Engine.Draw("Label", Next(48), image == null ? "" : image.name); }

		public static bool Button(string text)
		{
			Rect r = Next(30);
			Engine.Draw("Button", r, text);
			return GUI.Clicked(r);
		}

		public static bool Toggle(bool value, string text)
		{
			Rect r = Next(20);
			Engine.Draw("Toggle", r, text);
			return GUI.Clicked(r) ? !value : value;
		}

		/// <summary>A click sets the value where it falls along the slider; the record's text is the value.</summary>
		public static float HorizontalSlider(float value, float leftValue, float rightValue)
		{
			Rect r = Next(20);
			if (GUI.Clicked(r)) value = leftValue + (Input.mousePosition.x - r.x) / r.width * (rightValue - leftValue);
			Engine.Draw("HorizontalSlider", r, value.ToString(CultureInfo.InvariantCulture));
			return value;
		}
	}

	public static class GL
	{
		public const int LINES = 1;
		public static void PushMatrix() { }
		public static void PopMatrix() { }
		public static void LoadPixelMatrix() { }
		public static void Begin(int mode) { }
		public static void End() { }
		public static void Vertex3(float x, float y, float z) { }
	}
}
