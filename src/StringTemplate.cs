/*
 * Holds the display texts in a static table that is filled on the first lookup from the text given
 * to SetSerializeCsv. Rows end in "%-%\n" and cells are split on "%^%".
 */
using System;
using System.Collections.Generic;

/// <summary>
/// One display text, keyed by its string id ("@5101").
/// </summary>
public class StringTemplate
{
	public string key;

	public string text;

	protected static Dictionary<string, StringTemplate> msData = new Dictionary<string, StringTemplate>();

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
			StringTemplate stringTemplate = new StringTemplate();
			stringTemplate.key = cells[0];
			stringTemplate.text = cells[1];
			// Dictionary.Add throws on a repeated key, so each id may appear in only one row.
			msData.Add(stringTemplate.key, stringTemplate);
		}
	}

	public static StringTemplate Tem(params object[] keys)
	{
		Serialize();
		// Several keys are joined with colons, so Tem("@5101", 2) looks up "@5101:2"; a key with
		// no row gives null.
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
