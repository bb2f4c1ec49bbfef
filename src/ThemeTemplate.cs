/*
 * Keeps the theme rows in a static table that is parsed on the first Tem after SetSerializeCsv.
 * Each row gives a key and three prefab names, read from cells 1 to 3 in that order.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// One map theme, keyed by the theme number: the prefab names its boards and balloons take.
/// </summary>
public class ThemeTemplate
{
	public string key;

	public string ActionBoardFragments;

	public string BalloonTrunk;

	public string JumpBoardTrunk;

	protected static Dictionary<string, ThemeTemplate> msData = new Dictionary<string, ThemeTemplate>();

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
			// Each row must hold at least four cells, or reading cells[3] throws; a text that ends
			// in the row separator yields a last row with a single empty cell.
			string[] cells = row.Split(new string[1]
			{
				"%^%"
			}, StringSplitOptions.None);
			ThemeTemplate themeTemplate = new ThemeTemplate();
			themeTemplate.key = cells[0];
			themeTemplate.ActionBoardFragments = cells[1];
			themeTemplate.BalloonTrunk = cells[2];
			themeTemplate.JumpBoardTrunk = cells[3];
			msData.Add(themeTemplate.key, themeTemplate);
		}
	}

	public static ThemeTemplate Tem(params object[] keys)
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
		// A theme number with no row gives null.
		return null;
	}
}
