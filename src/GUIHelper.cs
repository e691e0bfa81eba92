using UnityEngine;

/// <summary>
/// GUI placement in fractions of the screen, so controls keep their place at any resolution.
/// </summary>
public static class GUIHelper
{
	public static Rect screenRect(float x, float y, float w, float h)
	{
		return new Rect(x * Screen.width, y * Screen.height, w * Screen.width, h * Screen.height);
	}

	/// <summary>
	/// A vertical slider in the screen rect, max at the top, with its label where one is given.
	/// Stores and returns the new value.
	/// </summary>
	public static float sliderHelper(float x, float y, float w, float h, string label, ref float value, float min, float max)
	{
		Rect rect = screenRect(x, y, w, h);
		if (!string.IsNullOrEmpty(label))
		{
			GUI.Label(new Rect(rect.x, rect.y - 30f, rect.width, 30f), label, GUI.skin.label);
		}
		value = GUI.VerticalSlider(rect, value, max, min);
		return value;
	}
}
