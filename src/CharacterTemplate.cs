/*
 * Builds character definitions from delimited text and links each one to chat, bullet and
 * show-board rows by id. Serialize splits rows and cells as the other tables do. For cells 4, 14
 * and 17 it splits a comma list and resolves each id through that table's Tem, which parses the
 * linked table on first use. The first resolved entry of each list is also kept in the single
 * field beside it. Lookups go through Lis, Tem and Dic, each calling Serialize first.
 */
using System;
using System.Collections.Generic;

public class CharacterTemplate
{
	public string key;

	public int Index;

	public string Nickname;

	public string Intros;

	/// <summary>
	/// Filled in cell order. An id with no matching chat row adds a null entry, because Tem returns
	/// null on a miss.
	/// </summary>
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
		// This also gives the chat, bullet and show-board tables their text, so the Tem calls
		// below resolve against loaded data.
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
			CharacterTemplate characterTemplate = new CharacterTemplate();
			characterTemplate.key = cells[0];
			int.TryParse(cells[1], out characterTemplate.Index);
			characterTemplate.Nickname = cells[2];
			characterTemplate.Intros = cells[3];
			// Blank pieces are skipped, so an empty cell adds nothing and "2,,5" adds Tem("2")
			// then Tem("5").
			string[] ids = cells[4].Split(',');
			foreach (string id in ids)
			{
				if (id != "")
				{
					characterTemplate.ChatList.Add(ChatTemplate.Tem(id));
				}
			}
			// Chat stays null when the list is empty, and also when the first id had no matching
			// row.
			if (characterTemplate.ChatList.Count > 0)
			{
				characterTemplate.Chat = characterTemplate.ChatList[0];
			}
			characterTemplate.Icon = cells[5];
			int.TryParse(cells[6], out characterTemplate.Type);
			int.TryParse(cells[7], out characterTemplate.Rare);
			characterTemplate.Fragment = cells[8];
			characterTemplate.Ability = cells[9];
			characterTemplate.RecoverCost = cells[10];
			characterTemplate.PrefabsName = cells[11];
			characterTemplate.TrunkName = cells[12];
			characterTemplate.Broken = cells[13];
			// The same array variable is reused for the bullet ids and later for the show-board
			// ids.
			ids = cells[14].Split(',');
			foreach (string id in ids)
			{
				if (id != "")
				{
					characterTemplate.BulletList.Add(BulletTemplate.Tem(id));
				}
			}
			if (characterTemplate.BulletList.Count > 0)
			{
				characterTemplate.Bullet = characterTemplate.BulletList[0];
			}
			characterTemplate.JumpEffect = cells[15];
			characterTemplate.GotItemEffect = cells[16];
			ids = cells[17].Split(',');
			foreach (string id in ids)
			{
				if (id != "")
				{
					characterTemplate.ShowBoardList.Add(ShowBoardTemplate.Tem(id));
				}
			}
			if (characterTemplate.ShowBoardList.Count > 0)
			{
				characterTemplate.ShowBoard = characterTemplate.ShowBoardList[0];
			}
			// A row is stored only after all three lists are built, so a throw in any lookup above
			// leaves this row out.
			msData.Add(characterTemplate.key, characterTemplate);
		}
	}

	public static List<CharacterTemplate> Lis(params object[] keys)
	{
		Serialize();
		string prefix = "";
		foreach (object key in keys)
		{
			prefix = prefix + key.ToString() + ":";
		}
		List<CharacterTemplate> list = new List<CharacterTemplate>();
		foreach (KeyValuePair<string, CharacterTemplate> item in msData)
		{
			if ((item.Key + ":").StartsWith(prefix))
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

	public static CharacterTemplate Tem(params object[] keys)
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
