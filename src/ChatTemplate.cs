/*
 * Stores chat rows, each a key and three text cells, parsed lazily from delimited text and cached
 * in a static dictionary. CharacterTemplate fetches rows here by id through Tem while building its
 * own rows.
 */
using System;
using System.Collections.Generic;

public class ChatTemplate
{
	public string key;

	public string InChat;

	public string ReduceChat;

	public string ChangeChar;

	protected static Dictionary<string, ChatTemplate> msData = new Dictionary<string, ChatTemplate>();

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
			string[] cells = row.Split(new string[1]
			{
				"%^%"
			}, StringSplitOptions.None);
			ChatTemplate chatTemplate = new ChatTemplate();
			chatTemplate.key = cells[0];
			chatTemplate.InChat = cells[1];
			chatTemplate.ReduceChat = cells[2];
			chatTemplate.ChangeChar = cells[3];
			msData.Add(chatTemplate.key, chatTemplate);
		}
	}

	public static List<ChatTemplate> Lis(params object[] keys)
	{
		Serialize();
		string prefix = "";
		foreach (object key in keys)
		{
			prefix = prefix + key.ToString() + ":";
		}
		List<ChatTemplate> list = new List<ChatTemplate>();
		foreach (KeyValuePair<string, ChatTemplate> item in msData)
		{
			if ((item.Key + ":").StartsWith(prefix))
			{
				list.Add(item.Value);
			}
		}
		return list;
	}

	public static Dictionary<string, ChatTemplate> Dic()
	{
		// Returns the cached dictionary itself, so changes a caller makes persist until the next
		// parse clears it.
		Serialize();
		return msData;
	}

	public static ChatTemplate Tem(params object[] keys)
	{
		Serialize();
		// Keys are joined with ":", so Tem(1, 2) looks up "1:2" and Tem(7) looks up "7". At least
		// one key is required, and a missing row returns null instead of throwing.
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
