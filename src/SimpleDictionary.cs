using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

/// <summary>
/// The key=value lines of one file in Application.dataPath: ctrl.ini, default.ini or a save slot.
/// </summary>
[Serializable]
public class SimpleDictionary
{
	private Dictionary<string, string> values = new Dictionary<string, string>();

	/// <summary>
	/// Replaces what it holds with the file's lines; a missing file leaves it empty.
	/// </summary>
	public void Load(string file)
	{
		values.Clear();
		string path = Application.dataPath + "/" + file;
		if (!File.Exists(path)) return;
		foreach (string line in File.ReadAllLines(path))
		{
			int eq = line.IndexOf('=');
			if (eq > 0) values[line.Substring(0, eq)] = line.Substring(eq + 1);
		}
	}

	/// <summary>
	/// An absent key reads "empty", which is what an unsaved slot shows as its date.
	/// </summary>
	public string Get(string key)
	{
		string value;
		return values.TryGetValue(key, out value) ? value : "empty";
	}

	public void Set(string key, string value)
	{
		values[key] = value;
	}

	public void Save(string file)
	{
		var lines = new List<string>();
		foreach (KeyValuePair<string, string> pair in values) lines.Add(pair.Key + "=" + pair.Value);
		File.WriteAllLines(Application.dataPath + "/" + file, lines);
	}
}
