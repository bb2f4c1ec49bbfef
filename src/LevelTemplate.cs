/*
 * Holds level definitions from delimited text: a key, a level file name, a knife count, a sky box,
 * opening chat text and a theme number. It follows the same lazy flow as the other tables: the
 * first call to Lis, Tem or Dic parses the text that ConfigManager stored.
 */
using System;
using System.Collections.Generic;

public class LevelTemplate
{
	public string key;

	public string JsonName;

	public int KnifeCount;

	public string SkyBox;

	public string BeginChat;

	public int Theme;

	protected static Dictionary<string, LevelTemplate> msData = new Dictionary<string, LevelTemplate>();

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
		// Clearing first means rows from earlier text never survive a reload.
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
			LevelTemplate levelTemplate = new LevelTemplate();
			// Each row needs six cells; a shorter row makes indexing throw partway through the
			// parse.
			levelTemplate.key = cells[0];
			levelTemplate.JsonName = cells[1];
			// KnifeCount and Theme become 0 when their cells are not integers.
			int.TryParse(cells[2], out levelTemplate.KnifeCount);
			levelTemplate.SkyBox = cells[3];
			levelTemplate.BeginChat = cells[4];
			int.TryParse(cells[5], out levelTemplate.Theme);
			msData.Add(levelTemplate.key, levelTemplate);
		}
	}

	public static List<LevelTemplate> Lis(params object[] keys)
	{
		Serialize();
		string prefix = "";
		foreach (object key in keys)
		{
			prefix = prefix + key.ToString() + ":";
		}
		// Each call builds a fresh list in the dictionary's enumeration order, so a caller can
		// change the list without touching the cache.
		List<LevelTemplate> list = new List<LevelTemplate>();
		foreach (KeyValuePair<string, LevelTemplate> item in msData)
		{
			if ((item.Key + ":").StartsWith(prefix))
			{
				list.Add(item.Value);
			}
		}
		return list;
	}

	public static Dictionary<string, LevelTemplate> Dic()
	{
		Serialize();
		return msData;
	}

	public static LevelTemplate Tem(params object[] keys)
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
