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
			SoundTemplate soundTemplate = new SoundTemplate();
			soundTemplate.key = array2[0];
			soundTemplate.Clip = array2[1];
			float.TryParse(array2[2], NumberStyles.Float, CultureInfo.InvariantCulture, out soundTemplate.Volume);
			msData.Add(soundTemplate.key, soundTemplate);
		}
	}

	public static SoundTemplate Tem(params object[] keys)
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
