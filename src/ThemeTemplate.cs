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
			ThemeTemplate themeTemplate = new ThemeTemplate();
			themeTemplate.key = array2[0];
			themeTemplate.ActionBoardFragments = array2[1];
			themeTemplate.BalloonTrunk = array2[2];
			themeTemplate.JumpBoardTrunk = array2[3];
			msData.Add(themeTemplate.key, themeTemplate);
		}
	}

	public static ThemeTemplate Tem(params object[] keys)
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
