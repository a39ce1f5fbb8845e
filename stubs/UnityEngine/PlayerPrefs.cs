/*
 * Unity keeps prefs in memory until Save or quit; here every Get rereads PlayerPrefs.txt and every
 * Set rewrites it at once.
 */
using System.Collections.Generic;
using System.IO;

// Stand-in for the engine's PlayerPrefs, kept in PlayerPrefs.txt in the game's data folder.
namespace UnityEngine
{
	public static class PlayerPrefs
	{
		private static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"); } }

		private static Dictionary<string, string> Read()
		{
			Dictionary<string, string> prefs = new Dictionary<string, string>();
			if (!File.Exists(FilePath)) return prefs;
			foreach (string line in File.ReadAllLines(FilePath))
			{
				string[] pair = line.Split(new[] { '\t' }, 2);
				prefs[pair[0]] = pair[1];
			}
			return prefs;
		}

		private static void Write(string key, string value)
		{
			Dictionary<string, string> prefs = Read();
			prefs[key] = value;
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, string> pair in prefs) lines.Add(pair.Key + "\t" + pair.Value);
			File.WriteAllLines(FilePath, lines);
		}

		public static int GetInt(string key, int defaultValue = 0)
		{
			string value;
			return Read().TryGetValue(key, out value) ? int.Parse(value) : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			Write(key, value.ToString());
		}

		public static string GetString(string key, string defaultValue = "")
		{
			string value;
			return Read().TryGetValue(key, out value) ? value : defaultValue;
		}

		public static void SetString(string key, string value)
		{
			Write(key, value);
		}
	}
}
