/*
 * Loads each table's text from Unity Resources and hands it to the template classes, choosing a
 * string table by system language. Initialize runs once until Reset is called. Each template class
 * calls it before parsing. It only stores text; each class parses on its own next lookup.
 */
using System;
using UnityEngine;

public class ConfigManager
{
	public static Func<string, string> onLanguageConvert;

	private static bool sInitialized;

	private ConfigManager()
	{
	}

	private static string GetConfigText(string name)
	{
		// Resources.Load returns null for a missing asset, and reading text from it then throws.
		// The asset is unloaded once its text has been copied into a string.
		TextAsset textAsset = Resources.Load<TextAsset>(name);
		string text = textAsset.text;
		Resources.UnloadAsset(textAsset);
		return text;
	}

	public static void Reset()
	{
		sInitialized = false;
		// Reloads every table's text, so each table parses again on its next lookup.
		Initialize();
	}

	public static void Initialize()
	{
		if (!sInitialized)
		{
			// Raised before loading, so a template's Serialize that calls back into Initialize
			// during this run does nothing.
			sInitialized = true;
			string language = Application.systemLanguage.ToString().ToLower();
			// Any name containing "chinese", such as "chinesesimplified", becomes "chinese". A
			// handler assigned to onLanguageConvert before this run can then replace the result.
			language = ((!language.Contains("chinese")) ? language : "chinese");
			if (onLanguageConvert != null)
			{
				language = onLanguageConvert(language);
			}
			BalloonTemplate.SetSerializeCsv(GetConfigText("BalloonTemplate"));
			BoxTemplate.SetSerializeCsv(GetConfigText("BoxTemplate"));
			BulletTemplate.SetSerializeCsv(GetConfigText("BulletTemplate"));
			CharacterTemplate.SetSerializeCsv(GetConfigText("CharacterTemplate"));
			ChatTemplate.SetSerializeCsv(GetConfigText("ChatTemplate"));
			GlobalTemplate.SetSerializeCsv(GetConfigText("GlobalTemplate"));
			LevelTemplate.SetSerializeCsv(GetConfigText("LevelTemplate"));
			MessageTemplate.SetSerializeCsv(GetConfigText("MessageTemplate"));
			ShowBoardTemplate.SetSerializeCsv(GetConfigText("ShowBoardTemplate"));
			SoundTemplate.SetSerializeCsv(GetConfigText("SoundTemplate"));
			if (language == "chinese")
			{
				StringTemplate.SetSerializeCsv(GetConfigText("StringTemplate_Chinese"));
			}
			else
			{
				StringTemplate.SetSerializeCsv(GetConfigText("StringTemplate"));
			}
			TalentTemplate.SetSerializeCsv(GetConfigText("TalentTemplate"));
			ThemeTemplate.SetSerializeCsv(GetConfigText("ThemeTemplate"));
		}
	}
}
