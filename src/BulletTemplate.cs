/*
 * Holds bullet definitions parsed from delimited text: a key, a numeric type and trail type, a
 * radius, and names for the prefab, icon, trail, sounds and effects. SetSerializeCsv stores the
 * text and clears the flag, and the first lookup through Lis, Tem or Dic parses it into the static
 * dictionary. CharacterTemplate resolves its bullet ids through Tem here.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

public class BulletTemplate
{
	public string key;

	public int Type;

	public string PrefabsName;

	public float Radius;

	public string ItemTrunk;

	public string Icon;

	public string Trail;

	public int TrailType;

	public string fireSound;

	public string hitSound;

	public string hitEffect;

	public string reflectSound;

	public string reflectEffect;

	protected static Dictionary<string, BulletTemplate> msData = new Dictionary<string, BulletTemplate>();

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
		// The flag is raised before ConfigManager.Initialize. If that call loads this table for
		// the first time, its SetSerializeCsv clears the flag again. The text it stored is then
		// parsed below, and parsed once more on the next lookup.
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
			BulletTemplate bulletTemplate = new BulletTemplate();
			bulletTemplate.key = cells[0];
			// A Type or TrailType cell that is not an integer is left at 0 rather than rejected.
			int.TryParse(cells[1], out bulletTemplate.Type);
			bulletTemplate.PrefabsName = cells[2];
			// Read with a period as the decimal mark whatever the culture. A failed parse leaves 0.
			float.TryParse(cells[3], NumberStyles.Float, CultureInfo.InvariantCulture, out bulletTemplate.Radius);
			bulletTemplate.ItemTrunk = cells[4];
			bulletTemplate.Icon = cells[5];
			bulletTemplate.Trail = cells[6];
			int.TryParse(cells[7], out bulletTemplate.TrailType);
			bulletTemplate.fireSound = cells[8];
			bulletTemplate.hitSound = cells[9];
			bulletTemplate.hitEffect = cells[10];
			bulletTemplate.reflectSound = cells[11];
			bulletTemplate.reflectEffect = cells[12];
			msData.Add(bulletTemplate.key, bulletTemplate);
		}
	}

	public static List<BulletTemplate> Lis(params object[] keys)
	{
		Serialize();
		string prefix = "";
		foreach (object key in keys)
		{
			// Each key ends with ":" so matches fall only on whole segments. For keys (3) the
			// prefix is "3:", which matches "3" and "3:1" (tested as "3:" and "3:1:") but not
			// "30". With no keys the prefix is empty and every row is returned.
			prefix = prefix + key.ToString() + ":";
		}
		List<BulletTemplate> list = new List<BulletTemplate>();
		foreach (KeyValuePair<string, BulletTemplate> item in msData)
		{
			if ((item.Key + ":").StartsWith(prefix))
			{
				list.Add(item.Value);
			}
		}
		return list;
	}

	public static Dictionary<string, BulletTemplate> Dic()
	{
		Serialize();
		return msData;
	}

	public static BulletTemplate Tem(params object[] keys)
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
