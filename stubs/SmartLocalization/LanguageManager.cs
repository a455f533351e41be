// Replacement for the SmartLocalization asset's LanguageManager: reads Resources/Localization/<code>.txt
// ("key=value" lines, "\n" for a line break) from the program's folder.
using System;
using System.Collections.Generic;
using System.IO;

namespace SmartLocalization
{
	public class LanguageManager
	{
		static LanguageManager instance;
		Dictionary<string, string> texts = new Dictionary<string, string>();

		public static LanguageManager Instance => instance ??= new LanguageManager();

		public void ChangeLanguage(string code)
		{
			var loaded = new Dictionary<string, string>();
			foreach (string line in File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "Resources", "Localization", code + ".txt")))
			{
				int at = line.IndexOf('=');
				if (at > 0) loaded[line.Substring(0, at).Trim()] = line.Substring(at + 1).Trim().Replace("\\n", "\n");
			}
			texts = loaded;
		}

		public string GetTextValue(string key) => texts.TryGetValue(key, out string text) ? text : null;
	}
}
