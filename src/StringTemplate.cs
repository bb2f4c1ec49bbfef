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
			StringTemplate stringTemplate = new StringTemplate();
			stringTemplate.key = array2[0];
			stringTemplate.text = array2[1];
			msData.Add(stringTemplate.key, stringTemplate);
		}
	}

	public static StringTemplate Tem(params object[] keys)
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
