// Stand-in for the game engine's global services (UnityEngine): screen, saved preferences, level
// loading, render and quality settings, memory, randomness and the log.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Screen
	{
		public static int width = 1280;
		public static int height = 720;
		public static int sleepTimeout;
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	/// <summary>Preferences kept in memory for the life of the process.</summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();

		public static string GetString(string key) { object value; return values.TryGetValue(key, out value) && value is string ? (string)value : ""; }

		public static int GetInt(string key) { object value; return values.TryGetValue(key, out value) && value is int ? (int)value : 0; }

		public static void SetString(string key, string value) { values[key] = value; }

		public static void SetInt(string key, int value) { values[key] = value; }

		public static bool HasKey(string key) { return values.ContainsKey(key); }

		public static void DeleteAll() { values.Clear(); }
	}

	public static class Application
	{
		public static string loadedLevelName = "";
		/// <summary>The level that LoadLevel asked for, for the host to act on.</summary>
		public static int? requestedLevel;

		public static void LoadLevel(int index) { requestedLevel = index; }
	}

	public static class RenderSettings
	{
		public static Material skybox;
		public static Color ambientLight;
		public static bool fog;
	}

	public static class QualitySettings
	{
		static int level = 3;

		public static void SetQualityLevel(int index, bool applyExpensiveChanges) { level = index; }

		public static int GetQualityLevel() { return level; }
	}

	public static class Resources
	{
		public static void UnloadUnusedAssets() { }
	}

	public static class SystemInfo
	{
		public static int systemMemorySize = (int)(GC.GetGCMemoryInfo().TotalAvailableMemoryBytes / (1024 * 1024));
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();

		/// <summary>A whole number from min up to but not including max.</summary>
		public static int Range(int min, int max) { return random.Next(min, max); }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class AddComponentMenuAttribute : Attribute
	{
		public AddComponentMenuAttribute(string menuName) { }
	}

	public class UnityException : Exception { }
}
