/*
 * Holds show-board definitions: a key, a numeric type, two timing values and two names.
 * CharacterTemplate resolves its show-board ids through Tem here. As with the other tables,
 * SetSerializeCsv only stores text, and the first lookup afterwards parses it into the static
 * dictionary that Lis, Tem and Dic share.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

public class ShowBoardTemplate
{
	public string key;

	public int Type;

	public float ShowInterval;

	public float BulletDelay;

	public string PrefabsName;

	public string BodyName;

	protected static Dictionary<string, ShowBoardTemplate> msData = new Dictionary<string, ShowBoardTemplate>();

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
		// Raised before parsing, so a lookup made again during the parse returns early instead of
		// parsing twice.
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
			ShowBoardTemplate showBoardTemplate = new ShowBoardTemplate();
			// The key is the raw first cell, with nothing trimmed, so Tem must be given exactly
			// that text.
			showBoardTemplate.key = cells[0];
			int.TryParse(cells[1], out showBoardTemplate.Type);
			// ShowInterval and BulletDelay take a period as the decimal mark whatever the culture,
			// and a failed parse leaves 0.
			float.TryParse(cells[2], NumberStyles.Float, CultureInfo.InvariantCulture, out showBoardTemplate.ShowInterval);
			float.TryParse(cells[3], NumberStyles.Float, CultureInfo.InvariantCulture, out showBoardTemplate.BulletDelay);
			showBoardTemplate.PrefabsName = cells[4];
			showBoardTemplate.BodyName = cells[5];
			// A repeated key makes Add throw, which stops the parse with the rows read so far left
			// in the dictionary.
			msData.Add(showBoardTemplate.key, showBoardTemplate);
		}
	}

	public static List<ShowBoardTemplate> Lis(params object[] keys)
	{
		Serialize();
		string prefix = "";
		foreach (object key in keys)
		{
			// With keys (2, 1) the prefix is "2:1:", which matches key "2:1" and "2:1:4" but not
			// "2:10".
			prefix = prefix + key.ToString() + ":";
		}
		List<ShowBoardTemplate> list = new List<ShowBoardTemplate>();
		foreach (KeyValuePair<string, ShowBoardTemplate> item in msData)
		{
			if ((item.Key + ":").StartsWith(prefix))
			{
				list.Add(item.Value);
			}
		}
		return list;
	}

	public static Dictionary<string, ShowBoardTemplate> Dic()
	{
		Serialize();
		return msData;
	}

	public static ShowBoardTemplate Tem(params object[] keys)
	{
		Serialize();
		// With one key the loop is skipped and that key's text is used as is.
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
