using System;
using System.Collections.Generic;
using System.Globalization;

/// <summary>
/// One upgrade row. value is a float, Cost is an int, and everything else is text.
/// </summary>
public class TalentTemplate
{
	public string key;

	public string Icon;

	public string Name;

	public string Intro;

	public string ShortIntro;

	public float value;

	public int Cost;

	protected static Dictionary<string, TalentTemplate> msData = new Dictionary<string, TalentTemplate>();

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
			TalentTemplate talentTemplate = new TalentTemplate();
			talentTemplate.key = array2[0];
			talentTemplate.Icon = array2[1];
			talentTemplate.Name = array2[2];
			talentTemplate.Intro = array2[3];
			talentTemplate.ShortIntro = array2[4];
			// Cells 5 and 6 fall back to 0 when they cannot be parsed. value takes a period as the
			// decimal mark whatever the culture.
			float.TryParse(array2[5], NumberStyles.Float, CultureInfo.InvariantCulture, out talentTemplate.value);
			int.TryParse(array2[6], out talentTemplate.Cost);
			msData.Add(talentTemplate.key, talentTemplate);
		}
	}

	/// <summary>
	/// Matching works on whole key parts: Lis("a") returns rows "a" and "a:b" but not "ab".
	/// </summary>
	public static List<TalentTemplate> Lis(params object[] keys)
	{
		Serialize();
		string text = "";
		foreach (object obj in keys)
		{
			text = text + obj.ToString() + ":";
		}
		List<TalentTemplate> list = new List<TalentTemplate>();
		foreach (KeyValuePair<string, TalentTemplate> item in msData)
		{
			if ((item.Key.ToString() + ":").StartsWith(text))
			{
				list.Add(item.Value);
			}
		}
		return list;
	}

	/// <summary>
	/// Hands out the internal dictionary. After SetSerializeCsv or ConfigManager.Reset, the next
	/// call clears and refills it.
	/// </summary>
	public static Dictionary<string, TalentTemplate> Dic()
	{
		Serialize();
		return msData;
	}

	public static TalentTemplate Tem(params object[] keys)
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
