// Stand-in for the Unity engine (UnityEngine): the immediate GUI, the screen and input. Not the engine: nothing
// is drawn; each call is recorded for the frame, and a button answers a tap inside its rectangle.
using System.Collections.Generic;
using System.Globalization;

namespace UnityEngine
{
	public enum ScaleMode { StretchToFill }

	public class GUIStyle
	{
		public string name;
		public int fontSize;
		public float fixedWidth, fixedHeight;
	}

	public class GUISkin : Object
	{
		public GUIStyle[] customStyles;
		public GUIStyle horizontalSlider = new GUIStyle(), horizontalSliderThumb = new GUIStyle();
	}

	public static class GUI
	{
		public static GUISkin skin;
		internal static readonly List<string> drawn = new List<string>();
		internal static Vector2? tap;

		static void Record(string what, Rect r)
		{
			drawn.Add(string.Format(CultureInfo.InvariantCulture, "{0} {1:F3} {2:F3} {3:F3} {4:F3}", what, r.x / Screen.width, r.y / Screen.height, r.width / Screen.width, r.height / Screen.height));
		}

		static string Name(Object o) { return o ? o.name : "none"; }

		// True in the frame of a tap inside it, for the first button drawn there, once.
		static bool Press(Rect r, string style, string content)
		{
			Record("button " + style + (string.IsNullOrEmpty(content) ? "" : " " + content), r);
			if (tap == null || !r.Contains(tap.Value))
				return false;
			tap = null;
			return true;
		}

		public static bool Button(Rect position, string text, GUIStyle style) { return Press(position, style.name, text); }
		public static bool Button(Rect position, Texture image, GUIStyle style) { return Press(position, style.name, Name(image)); }
		public static void Label(Rect position, string text, GUIStyle style) { Record("label " + text, position); }
		public static void DrawTexture(Rect position, Texture image) { Record("texture " + Name(image), position); }
		public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode) { DrawTexture(position, image); }
	}

	public static class Screen
	{
		public static int width = 1280, height = 720;
	}

	public enum KeyCode { Escape = 27 }

	public struct Touch
	{
		public Vector2 position;
	}

	// One touch at most, which is also the mouse, and the keys held down this frame.
	public static class Input
	{
		internal static Vector2? touch;
		internal static readonly HashSet<string> keys = new HashSet<string>();

		internal static void Release() { touch = null; keys.Clear(); GUI.tap = null; }

		public static Vector3 mousePosition { get { return touch ?? new Vector2(0, 0); } }
		public static bool GetMouseButton(int button) { return button == 0 && touch != null; }
		public static int touchCount { get { return touch == null ? 0 : 1; } }
		public static Touch GetTouch(int index) { return new Touch { position = touch.Value }; }
		public static bool GetKey(string name) { return keys.Contains(name.ToLowerInvariant()); }
		public static bool GetKeyDown(KeyCode key) { return keys.Contains(key.ToString().ToLowerInvariant()); }
	}
}
