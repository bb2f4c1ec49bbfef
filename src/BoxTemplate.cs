using System;
using System.Collections.Generic;

/// <summary>
/// One row of the box table. Types, Counts and Importance stay unparsed strings.
/// </summary>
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
		if (sInitialized)
		{
			return;
		}
		sInitialized = true;
		ConfigManager.Initialize();
		msData.Clear();
		// Rows end in "%-%\n" and cells are split on "%^%". A row with fewer than four cells
		// throws IndexOutOfRangeException, including an empty row after a final separator.
		string[] array = sCSV.Split(new string[1]
		{
			"%-%\n"
		}, StringSplitOptions.None);
		foreach (string text in array)
		{
			string[] array2 = text.Split(new string[1]
			{
				"%^%"
			}, StringSplitOptions.None);
			BoxTemplate boxTemplate = new BoxTemplate();
			boxTemplate.key = array2[0];
			boxTemplate.Types = array2[1];
			boxTemplate.Counts = array2[2];
			boxTemplate.Importance = array2[3];
			// A repeated key throws ArgumentException, and the rows read before it stay in the
			// table.
			msData.Add(boxTemplate.key, boxTemplate);
		}
	}

	public static List<BoxTemplate> Lis(params object[] keys)
	{
		Serialize();
		string text = "";
		foreach (object obj in keys)
		{
			text = text + obj.ToString() + ":";
		}
		List<BoxTemplate> list = new List<BoxTemplate>();
		foreach (KeyValuePair<string, BoxTemplate> item in msData)
		{
			if ((item.Key.ToString() + ":").StartsWith(text))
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
		string text = keys[0].ToString();
		if (keys.Length > 1)
		{
			for (int i = 1; i < keys.Length; i++)
			{
				text = text + ":" + keys[i].ToString();
			}
		}
		if (msData.TryGetValue(text.ToString(), out var value))
		{
			return value;
		}
		return null;
	}
}
