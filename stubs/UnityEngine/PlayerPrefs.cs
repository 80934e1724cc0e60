// A plain stand-in of the Unity engine, written for this game's scripts: not Unity. Saved values
// live in a key=value text file, by default PlayerPrefs.txt in the working folder, or at the path
// that the environment variable PLAYERPREFS_FILE names; what one run saves the next one reads.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		static Dictionary<string, string> values;

		static string FilePath
		{
			get { return Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") ?? "PlayerPrefs.txt"; }
		}

		static Dictionary<string, string> Values
		{
			get
			{
				if (values == null)
				{
					values = new Dictionary<string, string>();
					if (File.Exists(FilePath))
						foreach (string line in File.ReadAllLines(FilePath).Where(l => l.Contains('=')))
							values[line.Substring(0, line.IndexOf('='))] = line.Substring(line.IndexOf('=') + 1);
				}
				return values;
			}
		}

		internal static void Reload()
		{
			values = null;
		}

		public static int GetInt(string key, int defaultValue = 0)
		{
			string value;
			int number;
			return Values.TryGetValue(key, out value) && int.TryParse(value, out number) ? number : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			Values[key] = value.ToString();
		}

		public static string GetString(string key, string defaultValue = "")
		{
			string value;
			return Values.TryGetValue(key, out value) ? value : defaultValue;
		}

		public static void SetString(string key, string value)
		{
			Values[key] = value;
		}

		public static void Save()
		{
			File.WriteAllLines(FilePath, Values.Select(v => v.Key + "=" + v.Value));
		}
	}
}
