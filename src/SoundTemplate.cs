/*
 * Loads the sound table lazily from a delimited text. SetSerializeCsv stores the text and marks
 * the table stale, the first Tem after that parses every row into msData, and Tem then finds a
 * sound by its key.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

/// <summary>
/// One sound: Clip is the Resources path of its AudioClip, Volume a float.
/// </summary>
public class SoundTemplate
{
	public string key;

	public string Clip;

	public float Volume;

	protected static Dictionary<string, SoundTemplate> msData = new Dictionary<string, SoundTemplate>();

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
		// The flag is set before parsing, so a row that throws leaves the table part-filled, and
		// it is not parsed again until SetSerializeCsv.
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
			SoundTemplate soundTemplate = new SoundTemplate();
			soundTemplate.key = cells[0];
			soundTemplate.Clip = cells[1];
			// A cell that is not a number leaves Volume at 0, and the invariant culture reads
			// "0.5" the same in every locale.
			float.TryParse(cells[2], NumberStyles.Float, CultureInfo.InvariantCulture, out soundTemplate.Volume);
			msData.Add(soundTemplate.key, soundTemplate);
		}
	}

	public static SoundTemplate Tem(params object[] keys)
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
