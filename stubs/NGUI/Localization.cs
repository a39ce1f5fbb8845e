using System;
using System.Collections.Generic;
using UnityEngine;

// Stand-in for NGUI's Localization: the "Localization" CSV in Resources, a column a language, the
// first the default. Setting the language sends OnLocalize to the active scripts.
public static class Localization
{
	private static string currentLanguage;
	private static readonly Dictionary<string, string> words = new Dictionary<string, string>();

	public static string language
	{
		get
		{
			if (currentLanguage == null) Load(null);
			return currentLanguage;
		}
		set
		{
			Load(value);
			Engine.Broadcast("OnLocalize");
		}
	}

	public static string Get(string key)
	{
		string word;
		return words.TryGetValue(key, out word) ? word : key;
	}

	private static void Load(string name)
	{
		string[] lines = ((TextAsset)Resources.Load("Localization", typeof(TextAsset))).text.Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);
		string[] languages = lines[0].Trim().Split(',');
		currentLanguage = name ?? languages[1];
		int column = Array.IndexOf(languages, currentLanguage);
		words.Clear();
		if (column < 1) return;
		foreach (string line in lines)
		{
			string[] cells = line.Trim().Split(',');
			words[cells[0]] = cells[column];
		}
	}
}
