// Stand-in for the localization asset's manager: the game's texts come from Resources/Language.txt
// beside the program, one "Key=Text" a line.
using System;
using System.Collections.Generic;
using System.IO;

public class LanguageManager
{
	static LanguageManager instance;
	readonly Dictionary<string, string> texts = new Dictionary<string, string>();

	public event ChangeLanguageEventHandler OnChangeLanguage;

	LanguageManager()
	{
		foreach (string line in File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "Resources", "Language.txt")))
		{
			int equals = line.IndexOf('=');
			if (equals > 0) texts[line.Substring(0, equals)] = line.Substring(equals + 1);
		}
	}

	public static LanguageManager Instance { get { return instance ?? (instance = new LanguageManager()); } }

	/// <summary>The text for key, or null where the file has none.</summary>
	public string GetTextValue(string key)
	{
		string text;
		return texts.TryGetValue(key, out text) ? text : null;
	}
}
