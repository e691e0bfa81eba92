// Stand-in for the game engine's input (UnityEngine): the host sets one frame's keys, mouse,
// axes and touches before the frame; they are cleared after it.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Input
	{
		public static readonly HashSet<KeyCode> KeysDown = new HashSet<KeyCode>();
		public static readonly HashSet<string> ButtonsDown = new HashSet<string>();
		public static readonly Dictionary<string, float> Axes = new Dictionary<string, float>();
		public static Vector3 mousePosition;
		public static Touch[] touches = new Touch[0];

		public static bool GetKeyDown(KeyCode key) { return KeysDown.Contains(key); }

		/// <summary>
		/// Only digit names work in this stub, read as number-row keys; Unity also accepts names
		/// such as space, which throw here.
		/// </summary>
		public static bool GetKeyDown(string name) { return KeysDown.Contains(KeyCode.Alpha0 + int.Parse(name)); }

		public static bool GetButtonDown(string name) { return ButtonsDown.Contains(name); }

		public static float GetAxis(string name) { float value; return Axes.TryGetValue(name, out value) ? value : 0f; }

		internal static void EndFrame()
		{
			KeysDown.Clear();
			ButtonsDown.Clear();
			Axes.Clear();
			touches = new Touch[0];
			GUI.click = null;
		}
	}

	public struct Touch
	{
		public int fingerId;
		public Vector2 position;
		public Vector2 deltaPosition;
		public TouchPhase phase;
	}

	public enum TouchPhase { Began, Moved, Ended, Canceled }

	public enum KeyCode
	{
		Space, Escape, A, B, C, D, I, M, N, S, W, UpArrow, DownArrow, LeftArrow, RightArrow,
		LeftControl, RightControl, LeftAlt, RightAlt, Alpha0, Alpha1, Alpha2, Alpha3
	}
}
