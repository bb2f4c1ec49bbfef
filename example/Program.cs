using System;
using UnityEngine;

// The start: plays the Unity player's part when the game starts and its first scene wakes, through the
// game's own classes, then prints what the home screen would show.
public static class Program
{
    public static void Main()
    {
        _ = GameApplication.Instance;
        ConfigManager.Initialize();
        GameManager gm = GameManager.getInstance();
        gm.CheckInitCash();
        gm.ShowBanner();

        // One second of frames, so that tweens and timers run.
        for (int i = 0; i < 60; i++)
        {
            EngineLoop.Step(1f / 60f);
        }

        LevelTemplate level = gm.GetCurrentLevelTemplate();
        CharacterTemplate character = CharacterTemplate.Tem(string.Format("C{0:D4}", CharacterManager.Instance.GetUsed()));
        Console.WriteLine(string.Format(StringTemplate.Tem("@2002").text, gm.CurrentLevel));
        Console.WriteLine("Level row: " + level.key + ", knives " + level.KnifeCount + ", theme " + level.Theme);
        Console.WriteLine("Cash: " + KMHelper.KM(gm.GetCashCount()));
        Console.WriteLine("Character in use: " + character.key + " " + StringTemplate.Tem(character.Nickname).text);
        Console.WriteLine("The game and character screens need the Unity scenes, which are not part of this code.");
    }
}
