/*
 * Balloon rows are loaded lazily from one CSV string. SetSerializeCsv stores the text and marks
 * the data stale, and the next Tem call rebuilds the static dictionary: rows split on "%-%\n",
 * cells on "%^%", with cells 0 to 2 as key, effect and sound. Tem joins several keys with ":" and
 * returns null when nothing matches.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// One balloon look, keyed by its trunk name: the effect and sound of its burst.
/// </summary>
public class BalloonTemplate
{
	public string key;

	public string ExplodeEffect;

	public string ExplodeSound;

	protected static Dictionary<string, BalloonTemplate> msData = new Dictionary<string, BalloonTemplate>();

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
		// The flag is set before parsing, so a nested call to Serialize during
		// ConfigManager.Initialize returns at once.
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
			BalloonTemplate balloonTemplate = new BalloonTemplate();
			balloonTemplate.key = cells[0];
			balloonTemplate.ExplodeEffect = cells[1];
			balloonTemplate.ExplodeSound = cells[2];
			// Add throws on a repeated key, and a row with fewer than three cells throws at the
			// cell index.
			msData.Add(balloonTemplate.key, balloonTemplate);
		}
	}

	public static BalloonTemplate Tem(params object[] keys)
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
