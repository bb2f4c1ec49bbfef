using System;
using System.Collections.Generic;

/// <summary>
/// One playable character. The Chat, Bullet and ShowBoard lists hold rows from those tables, looked
/// up by id while this table is parsed, so parsing characters also parses those three tables.
/// </summary>
public class CharacterTemplate
{
	public string key;

	public int Index;

	public string Nickname;

	public string Intros;

	public List<ChatTemplate> ChatList = new List<ChatTemplate>();

	public ChatTemplate Chat;

	public string Icon;

	public int Type;

	public int Rare;

	public string Fragment;

	public string Ability;

	public string RecoverCost;

	public string PrefabsName;

	public string TrunkName;

	public string Broken;

	public List<BulletTemplate> BulletList = new List<BulletTemplate>();

	public BulletTemplate Bullet;

	public string JumpEffect;

	public string GotItemEffect;

	public List<ShowBoardTemplate> ShowBoardList = new List<ShowBoardTemplate>();

	public ShowBoardTemplate ShowBoard;

	protected static Dictionary<string, CharacterTemplate> msData = new Dictionary<string, CharacterTemplate>();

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
			CharacterTemplate characterTemplate = new CharacterTemplate();
			characterTemplate.key = array2[0];
			int.TryParse(array2[1], out characterTemplate.Index);
			characterTemplate.Nickname = array2[2];
			characterTemplate.Intros = array2[3];
			// Ids are comma-separated and empty pieces are skipped, so "a,,b" gives two entries
			// and "a," gives one. An id missing from the chat table adds a null entry.
			string[] array3 = array2[4].Split(',');
			foreach (string text2 in array3)
			{
				if (text2 != "")
				{
					characterTemplate.ChatList.Add(ChatTemplate.Tem(text2));
				}
			}
			// Chat is the first listed entry and stays null when the cell is empty.
			if (characterTemplate.ChatList.Count > 0)
			{
				characterTemplate.Chat = characterTemplate.ChatList[0];
			}
			characterTemplate.Icon = array2[5];
			int.TryParse(array2[6], out characterTemplate.Type);
			int.TryParse(array2[7], out characterTemplate.Rare);
			characterTemplate.Fragment = array2[8];
			characterTemplate.Ability = array2[9];
			characterTemplate.RecoverCost = array2[10];
			characterTemplate.PrefabsName = array2[11];
			characterTemplate.TrunkName = array2[12];
			characterTemplate.Broken = array2[13];
			// Bullet ids in cell 14 follow the same rule. Bullet is the first entry, or null.
			array3 = array2[14].Split(',');
			foreach (string text3 in array3)
			{
				if (text3 != "")
				{
					characterTemplate.BulletList.Add(BulletTemplate.Tem(text3));
				}
			}
			if (characterTemplate.BulletList.Count > 0)
			{
				characterTemplate.Bullet = characterTemplate.BulletList[0];
			}
			characterTemplate.JumpEffect = array2[15];
			characterTemplate.GotItemEffect = array2[16];
			array3 = array2[17].Split(',');
			foreach (string text4 in array3)
			{
				if (text4 != "")
				{
					characterTemplate.ShowBoardList.Add(ShowBoardTemplate.Tem(text4));
				}
			}
			if (characterTemplate.ShowBoardList.Count > 0)
			{
				characterTemplate.ShowBoard = characterTemplate.ShowBoardList[0];
			}
			// A repeated key throws here, after the referenced tables have already been parsed.
			msData.Add(characterTemplate.key, characterTemplate);
		}
	}

	public static List<CharacterTemplate> Lis(params object[] keys)
	{
		Serialize();
		string text = "";
		foreach (object obj in keys)
		{
			text = text + obj.ToString() + ":";
		}
		List<CharacterTemplate> list = new List<CharacterTemplate>();
		foreach (KeyValuePair<string, CharacterTemplate> item in msData)
		{
			if ((item.Key.ToString() + ":").StartsWith(text))
			{
				list.Add(item.Value);
			}
		}
		return list;
	}

	public static Dictionary<string, CharacterTemplate> Dic()
	{
		Serialize();
		return msData;
	}

	/// <summary>
	/// Keys are joined with ":", so Tem(2, 5) looks up "2:5". Calling with no keys throws
	/// IndexOutOfRangeException, and a missing row returns null.
	/// </summary>
	public static CharacterTemplate Tem(params object[] keys)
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
