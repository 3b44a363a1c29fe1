// A small working replacement for Smart Localization's LanguageManager: each language's texts are
// read from Localization/<code>.txt beside the game, one key=value line a text.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

public class LanguageManager
{
	public static readonly LanguageManager Instance = new LanguageManager();
	Dictionary<string, string> texts;

	public string GetSystemLanguage() => CultureInfo.CurrentUICulture.TwoLetterISOLanguageName;

	public bool IsLanguageSupported(string code) => File.Exists(PathOf(code));

	public void SetDefaultLanguage(string code)
	{
		texts = File.ReadLines(PathOf(code)).Select(line => line.Split('=', 2)).ToDictionary(pair => pair[0], pair => pair[1]);
	}

	public string GetTextValue(string key) => texts[key];

	static string PathOf(string code) => Path.Combine(AppContext.BaseDirectory, "Localization", code + ".txt");
}
