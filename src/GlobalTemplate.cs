/*
 * Parses a key/value table from text given to SetSerializeCsv, lazily on the first Tem after each
 * set, and looks numbers up by keys joined with colons.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

/// <summary>
/// One game-wide number, keyed by its name. value is a float.
/// </summary>
public class GlobalTemplate
{
	public string key;

	public float value;

	protected static Dictionary<string, GlobalTemplate> msData = new Dictionary<string, GlobalTemplate>();

	protected static string sCSV = "";

	protected static bool sInitialized = false;

	public static void SetSerializeCsv(string csv)
	{
		sCSV = csv;
		sInitialized = false;
	}

	protected static void Serialize()
	{
		if (sInitialized)
		{
			return;
		}
		sInitialized = true;
		ConfigManager.Initialize();
		msData.Clear();
		// Rows end with "%-%\n" and cells are split by "%^%"; the first cell is the key, the
		// second the value, and a key may appear only once, since Add rejects a repeat.
		string[] rows = sCSV.Split(new string[1]
		{
			"%-%\n"
		}, StringSplitOptions.None);
		foreach (string row in rows)
		{
			string[] cells = row.Split(new string[1]
			{
				"%^%"
			}, StringSplitOptions.None);
			GlobalTemplate globalTemplate = new GlobalTemplate();
			globalTemplate.key = cells[0];
			// A value that does not parse leaves 0, since TryParse writes 0 on failure.
			float.TryParse(cells[1], NumberStyles.Float, CultureInfo.InvariantCulture, out globalTemplate.value);
			msData.Add(globalTemplate.key, globalTemplate);
		}
	}

	public static GlobalTemplate Tem(params object[] keys)
	{
		Serialize();
		// Tem("level", 3) looks up "level:3"; an absent key gives null.
		string key = keys[0].ToString();
		if (keys.Length > 1)
		{
			for (int i = 1; i < keys.Length; i++)
			{
				key = key + ":" + keys[i].ToString();
			}
		}
		if (msData.TryGetValue(key, out var value))
		{
			return value;
		}
		return null;
	}
}
