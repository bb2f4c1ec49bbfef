/*
 * Holds talent definitions: a key, an icon, a name, long and short intro texts, a numeric value
 * and a cost. It uses the same lazy cache as the other tables. SetSerializeCsv stores the text and
 * clears the flag. The first call to Lis, Tem or Dic then splits the text into rows and cells and
 * fills the static dictionary they all read.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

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
		// If this is the first use of any config, this loads the talent text through
		// SetSerializeCsv before the split below reads sCSV.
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
			// A new object is built for each row, so one parse does not share objects with an
			// earlier one.
			TalentTemplate talentTemplate = new TalentTemplate();
			talentTemplate.key = cells[0];
			talentTemplate.Icon = cells[1];
			talentTemplate.Name = cells[2];
			talentTemplate.Intro = cells[3];
			talentTemplate.ShortIntro = cells[4];
			// Cells 5 and 6 fall back to 0 when they cannot be parsed. value takes a period as the
			// decimal mark whatever the culture.
			float.TryParse(cells[5], NumberStyles.Float, CultureInfo.InvariantCulture, out talentTemplate.value);
			int.TryParse(cells[6], out talentTemplate.Cost);
			msData.Add(talentTemplate.key, talentTemplate);
		}
	}

	public static List<TalentTemplate> Lis(params object[] keys)
	{
		Serialize();
		string prefix = "";
		foreach (object key in keys)
		{
			// Each key is turned to text with ToString, so Lis(3) and Lis("3") give the same
			// prefix "3:".
			prefix = prefix + key.ToString() + ":";
		}
		List<TalentTemplate> list = new List<TalentTemplate>();
		foreach (KeyValuePair<string, TalentTemplate> item in msData)
		{
			if ((item.Key + ":").StartsWith(prefix))
			{
				list.Add(item.Value);
			}
		}
		return list;
	}

	public static Dictionary<string, TalentTemplate> Dic()
	{
		Serialize();
		return msData;
	}

	public static TalentTemplate Tem(params object[] keys)
	{
		Serialize();
		// A null first key makes ToString throw, and an empty argument list makes indexing throw.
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
			// The returned row is the cached object itself, so edits to it are seen by every later
			// lookup.
			return value;
		}
		return null;
	}
}
