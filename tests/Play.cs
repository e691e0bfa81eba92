using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Runs the example's scene for a test: a fresh machine's preferences and screen, commands typed
/// as a player types them, and looks at what the game shows.
/// </summary>
public abstract class Play
{
	protected readonly StringWriter Output = new StringWriter();
	protected readonly Host Host;

	protected Play()
	{
		PlayerPrefs.DeleteAll();
		Screen.width = 1280;
		Screen.height = 720;
		SystemInfo.systemMemorySize = 4096;
		AudioSource.OneShots.Clear();
		Host = new Host(Output);
	}

	/// <summary>Sets the preferences, then loads the scene.</summary>
	protected void Load(string scene = "City", params string[] prefs)
	{
		foreach (string pref in prefs) Host.Run("pref " + pref);
		Host.Load(scene);
	}

	protected void Do(params string[] commands)
	{
		foreach (string command in commands) Host.Run(command);
	}

	protected void Press(string key, int times) { Do(Enumerable.Repeat("key " + key, times).ToArray()); }

	protected static GameObject Find(string path) { return Host.Find(path); }

	protected static bool Active(string path) { return Find(path).activeInHierarchy; }

	protected static TrainController Train { get { return Find("Train").GetComponent<TrainController>(); } }

	protected static float Speed { get { return Train.SplineCurvy.Speed; } }

	/// <summary>What was drawn last frame of that kind with the words in its text, or null.</summary>
	protected static GUI.Drawn Drawn(string kind, string text)
	{
		return GUI.drawn.FirstOrDefault(d => d.kind == kind && d.text.Contains(text));
	}

	/// <summary>Taps the middle of the button drawn last frame whose text holds the words.</summary>
	protected void Click(string text)
	{
		Rect rect = Drawn("Button", text).rect;
		Do(string.Format(System.Globalization.CultureInfo.InvariantCulture, "click {0} {1}", rect.x + rect.width / 2, rect.y + rect.height / 2));
	}

	/// <summary>The train's cameras that are active.</summary>
	protected static string[] TrainCameras()
	{
		return Find("Train").GetComponentsInChildren(typeof(Camera)).Select(c => c.name).ToArray();
	}
}
