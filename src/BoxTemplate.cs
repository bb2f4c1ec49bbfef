/*
 * Keeps a table of box rows, each a key plus three text cells, read from delimited text that
 * SetSerializeCsv stores. Each public lookup first calls Serialize, which parses that text into
 * the shared static dictionary only while the flag is cleared. Lis then filters the dictionary by
 * key prefix, Tem fetches a single row and Dic returns the whole dictionary.
 */
using System;
using System.Collections.Generic;

public class BoxTemplate
{
	public string key;

	public string Types;

	public string Counts;

	public string Importance;

	protected static Dictionary<string, BoxTemplate> msData = new Dictionary<string, BoxTemplate>();

	protected static string sCSV = "";

	protected static bool sInitialized = false;

	public static void SetSerializeCsv(string csv)
	{
		sCSV = csv;
		sInitialized = false;
	}

	protected static void Serialize()
	{
		// Once parsed, each lookup passes through here without work until SetSerializeCsv stores
		// new text.
		if (sInitialized)
		{
			return;
		}
		sInitialized = true;
		ConfigManager.Initialize();
		msData.Clear();
		// Rows are split on "%-%\n" and cells on "%^%". Each row needs at least four cells or the
		// indexing below throws, and a repeated key makes Add throw.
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
			BoxTemplate boxTemplate = new BoxTemplate();
			boxTemplate.key = cells[0];
			boxTemplate.Types = cells[1];
			boxTemplate.Counts = cells[2];
			boxTemplate.Importance = cells[3];
			msData.Add(boxTemplate.key, boxTemplate);
		}
	}

	public static List<BoxTemplate> Lis(params object[] keys)
	{
		Serialize();
		string prefix = "";
		foreach (object key in keys)
		{
			prefix = prefix + key.ToString() + ":";
		}
		List<BoxTemplate> list = new List<BoxTemplate>();
		foreach (KeyValuePair<string, BoxTemplate> item in msData)
		{
			if ((item.Key + ":").StartsWith(prefix))
			{
				list.Add(item.Value);
			}
		}
		return list;
	}

	public static Dictionary<string, BoxTemplate> Dic()
	{
		Serialize();
		return msData;
	}

	public static BoxTemplate Tem(params object[] keys)
	{
		Serialize();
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
