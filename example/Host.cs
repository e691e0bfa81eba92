/*
 * Drives the game scene from text commands: Run splits a line and sets input state, prefs or
 * screen size, and the input commands then step one frame through Frame, which advances Runtime by
 * FrameLength and ends the scene once a level load is requested. Show and Inspect print the
 * resulting state, finding objects by the slash-joined names PathOf builds.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// The engine's part of a run: loads the scene, turns each command into a frame of input and
/// prints what the game shows.
/// </summary>
public class Host
{
	/// <summary>
	/// wait converts seconds with this step: wait 2 runs Math.Round(2 / (1/30)) = 60 frames, while
	/// wait 0.01 rounds to none.
	/// </summary>
	public const float FrameLength = 1f / 30f;
	readonly TextWriter output;
	public bool SceneRunning { get; private set; }

	public Host(TextWriter output)
	{
		this.output = output;
	}

	public void Load(string level)
	{
		Scene.Build(level);
		SceneRunning = true;
		output.WriteLine("Scene " + level + " loaded.");
	}

	/// <summary>Runs one command line; see the README for the commands.</summary>
	public void Run(string line)
	{
		string[] words = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) return;
		// Invariant culture parses 0.5 the same in every locale; an absent word throws
		// IndexOutOfRangeException out of Run.
		Func<int, float> number = i => float.Parse(words[i], CultureInfo.InvariantCulture);
		switch (words[0])
		{
			case "key":
				// A single digit maps onto the number row, so key 2 gives Alpha2; other words are
				// KeyCode names read case-insensitively, so key space gives Space.
				Input.KeysDown.Add(words[1].Length == 1 && char.IsDigit(words[1][0]) ? KeyCode.Alpha0 + (words[1][0] - '0') : (KeyCode)Enum.Parse(typeof(KeyCode), words[1], true));
				Frame();
				break;
			case "click":
				GUI.click = new Vector2(number(1), number(2));
				Frame();
				break;
			case "mouse":
				Input.mousePosition = new Vector3(number(1), number(2), 0);
				Input.Axes["Mouse X"] = number(3);
				Input.Axes["Mouse Y"] = number(4);
				// The fifth number scrolls unless that word is fire: mouse 5 5 1 0 0.5 scrolls
				// 0.5, while mouse 5 5 1 0 fire scrolls 0 and presses Fire1.
				Input.Axes["Mouse ScrollWheel"] = words.Length > 5 && words[5] != "fire" ? number(5) : 0f;
				if (words.Last() == "fire") Input.ButtonsDown.Add("Fire1");
				Frame();
				break;
			case "touch":
				TouchPhase phase = (TouchPhase)Enum.Parse(typeof(TouchPhase), words[1], true);
				Input.mousePosition = new Vector3(number(2), number(3), 0);
				Input.touches = new[] { new Touch { phase = phase, position = new Vector2(number(2), number(3)), deltaPosition = new Vector2(number(4), number(5)), fingerId = words.Length > 6 ? (int)number(6) : 0 } };
				Frame();
				break;
			case "wait":
				// Stops early once a frame ends the scene.
				for (int i = (int)Math.Round(number(1) / FrameLength); i > 0 && SceneRunning; i--) Frame();
				break;
			case "pref":
				string value = string.Join(" ", words.Skip(2));
				// Score is stored as an int and throws on other text; other keys keep their
				// rejoined words, so pref Name Big Train stores Big Train.
				if (words[1] == "Score") PlayerPrefs.SetInt("Score", int.Parse(value)); else PlayerPrefs.SetString(words[1], value);
				break;
			case "screen":
				Screen.width = (int)number(1);
				Screen.height = (int)number(2);
				break;
			case "scene":
				Load(words[1]);
				break;
			case "show":
				Show();
				break;
			case "inspect":
				Inspect(words[1]);
				break;
			default:
				output.WriteLine("Unknown command: " + words[0]);
				break;
		}
	}

	void Frame()
	{
		if (!SceneRunning)
		{
			output.WriteLine("No scene is running: type scene NAME.");
			return;
		}
		Runtime.Frame(FrameLength);
		// Any requested level ends the run, so later frames only print the no-scene message.
		if (Application.requestedLevel != null)
		{
			output.WriteLine("Level " + Application.requestedLevel + " (the main menu, which this project does not hold) was asked for; the scene has ended.");
			SceneRunning = false;
		}
	}

	public static string PathOf(GameObject o)
	{
		// Recurses through the parents: C under B under root A gives A/B/C.
		return o.transform.parent == null ? o.name : PathOf(o.transform.parent.gameObject) + "/" + o.name;
	}

	public static GameObject Find(string path)
	{
		// Builds every object's path; with duplicate paths the first in Runtime.Objects wins, and
		// no match gives null.
		return Runtime.Objects.FirstOrDefault(o => PathOf(o) == path);
	}

	void Show()
	{
		output.WriteLine("GUI:");
		foreach (GUI.Drawn item in GUI.drawn) output.WriteLine("  " + item);
		IEnumerable<GameObject> active = Runtime.Objects.Where(o => o.activeInHierarchy);
		output.WriteLine("Cameras: " + string.Join(", ", active.Where(o => o.GetComponent<Camera>()).Select(PathOf)));
		foreach (AudioSource source in active.Select(o => o.GetComponent<AudioSource>()).Where(s => s && s.isPlaying))
			output.WriteLine("Playing: " + PathOf(source.gameObject) + ": " + source.clip + " at volume " + source.volume);
		foreach (AudioSource.OneShot shot in AudioSource.OneShots) output.WriteLine("One-shot: " + shot);
		// Cleared after printing, so each one-shot is shown once.
		AudioSource.OneShots.Clear();
		foreach (GUIText text in active.Select(o => o.GetComponent<GUIText>()).Where(t => t))
			output.WriteLine("Text: " + PathOf(text.gameObject) + ": \"" + text.text + "\"");
	}

	void Inspect(string path)
	{
		GameObject o = Find(path);
		if (o == null)
		{
			output.WriteLine("No object " + path);
			return;
		}
		output.WriteLine(path + ": active " + o.activeInHierarchy + ", position " + o.transform.position + ", rotation " + o.transform.eulerAngles);
		output.WriteLine("  children: " + string.Join(", ", o.transform.Cast<Transform>().Select(c => c.name + (c.gameObject.activeSelf ? " on" : " off"))));
		foreach (Component component in o.GetComponents(typeof(Component)).Where(c => !(c is Transform)))
		{
			List<string> values = new List<string>();
			foreach (MemberInfo member in component.GetType().GetMembers(BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static | BindingFlags.FlattenHierarchy))
			{
				// Members inherited from UnityEngine.Object and Component are left out, keeping
				// the component's own state.
				if (member.DeclaringType == typeof(UnityEngine.Object) || member.DeclaringType == typeof(Component)) continue;
				FieldInfo field = member as FieldInfo;
				PropertyInfo property = member as PropertyInfo;
				Type type = field != null ? field.FieldType : property != null && property.GetIndexParameters().Length == 0 ? property.PropertyType : null;
				// Only simple values print: primitives, enums, strings and engine value types such
				// as Vector3; indexers, methods and references to other objects are skipped.
				if (type == null || !(type.IsPrimitive || type.IsEnum || type == typeof(string) || type.Namespace == "UnityEngine" && type.IsValueType)) continue;
				object value = field != null ? field.GetValue(component) : property.GetValue(component);
				values.Add(member.Name + "=" + value);
			}
			output.WriteLine("  " + component.GetType().Name + ": " + string.Join(", ", values));
		}
	}
}
