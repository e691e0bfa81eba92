// Stand-in for the game engine's immediate-mode GUI (UnityEngine): each call is recorded for the
// frame, and a click placed by the host (pixels from the top left) presses the first button
// under it.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class GUI
	{
		public sealed class Drawn
		{
			public string kind;
			public Rect rect;
			public string text;
			public override string ToString() { return kind + " " + rect + " " + text; }
		}

		public static readonly List<Drawn> drawn = new List<Drawn>();
		public static Vector2? click;
		static readonly GUISkin defaultSkin = new GUISkin { name = "default" };
		static GUISkin current;

		public static GUISkin skin { get { return current ?? defaultSkin; } set { current = value; } }

		internal static void BeginFrame() { drawn.Clear(); }

		static void Record(string kind, Rect rect, string text) { drawn.Add(new Drawn { kind = kind, rect = rect, text = text }); }

		static bool Pressed(Rect rect)
		{
			if (click == null || !rect.Contains(click.Value)) return false;
			click = null;
			return true;
		}

		public static bool Button(Rect rect, string text) { Record("Button", rect, "\"" + text + "\""); return Pressed(rect); }

		public static bool Button(Rect rect, Texture image) { Record("Button", rect, "[" + (image ? image.name : "") + "]"); return Pressed(rect); }

		public static void Label(Rect rect, string text, GUIStyle style) { Record("Label", rect, "\"" + text + "\""); }

		public static void Box(Rect rect, string text) { Record("Box", rect, "\"" + text + "\""); }

		/// <summary>
		/// Returns the text unchanged, since this stub takes no typing; Unity's TextArea returns
		/// the text as the user edited it.
		/// </summary>
		public static string TextArea(Rect rect, string text) { Record("TextArea", rect, "\"" + text + "\""); return text; }

		public static void DrawTexture(Rect rect, Texture image, ScaleMode scaleMode, bool alphaBlend, float imageAspect)
		{
			Record("DrawTexture", rect, "[" + (image ? image.name : "") + "]");
		}

		/// <summary>A click inside the slider gives the value at that height, topValue at the top.</summary>
		public static float VerticalSlider(Rect rect, float value, float topValue, float bottomValue)
		{
			if (click != null && rect.Contains(click.Value))
				value = topValue + (bottomValue - topValue) * (click.Value.y - rect.y) / rect.height;
			Record("VerticalSlider", rect, value.ToString("0.##"));
			return value;
		}
	}

	public class GUISkin : Object
	{
		public GUIStyle button = new GUIStyle(), box = new GUIStyle(), label = new GUIStyle(), textArea = new GUIStyle();
		public GUIStyle verticalSlider = new GUIStyle(), verticalSliderThumb = new GUIStyle();
	}

	public class GUIStyle
	{
		public string name;
		public int fontSize;
		public TextAnchor alignment;
		public bool wordWrap;
		public float fixedWidth, fixedHeight;
		public GUIStyleState normal = new GUIStyleState(), hover = new GUIStyleState(), active = new GUIStyleState(), focused = new GUIStyleState();
	}

	public class GUIStyleState
	{
		public Texture2D background;
	}

	public class GUIText : Behaviour
	{
		public string text = "";
	}

	public enum ScaleMode { ScaleToFit }

	public enum TextAnchor { UpperLeft }
}
