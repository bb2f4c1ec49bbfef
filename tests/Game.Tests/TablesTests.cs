/*
 * Checks the shipped config tables: that every id a row names resolves to a string, sound, level
 * file or other row, that cells parse into typed values the same way under any culture, and that
 * the string table follows the language hook. Each test first sets the language hook or the
 * current culture and only then calls ConfigManager.Reset, so the tables reload under that
 * setting; reversing the two would test whatever was loaded before.
 */
using System.Globalization;
using System.Linq;
using UnityEngine;
using Xunit;

public class TablesTests : GameTest
{
    /// <summary>
    /// Fails with a message naming the id when the string table has no row for it.
    /// </summary>
    static void Text(string id) => Assert.True(StringTemplate.Tem(id) != null, "string " + id);
    /// <summary>
    /// An empty sound id counts as having no sound and passes; any other id must name a row in the
    /// sound table.
    /// </summary>
    static void Sound(string id) => Assert.True(id == "" || SoundTemplate.Tem(id) != null, "sound " + id);
    static void Texts(string ids) { foreach (string id in ids.Split(',')) Text(id); }

    [Theory]
    [InlineData("english")]
    [InlineData("chinese")]
    public void ShippedTablesLoadAndEveryNamedIdResolves(string language)
    {
        // The hook answers the given language whatever it is asked, and Reset rereads the tables
        // with it, so both string tables get checked.
        ConfigManager.onLanguageConvert = l => language;
        ConfigManager.Reset();
        Assert.Equal(7, CharacterTemplate.Dic().Count);
        foreach (CharacterTemplate c in CharacterTemplate.Dic().Values)
        {
            // Intros must hold exactly six comma-separated string ids, and Fragment, Ability and
            // RecoverCost five entries each.
            Assert.Equal(6, c.Intros.Split(',').Length);
            Texts(c.Nickname + "," + c.Intros);
            Assert.Equal(5, c.Fragment.Split(',').Length);
            Assert.Equal(5, c.Ability.Split(',').Length);
            Assert.Equal(5, c.RecoverCost.Split(',').Length);
            Assert.True(c.ChatList.Count > 0 && c.BulletList.Count > 0 && c.ShowBoardList.Count > 0, c.key);
            Assert.DoesNotContain(null, c.ChatList.Concat<object>(c.BulletList).Concat(c.ShowBoardList));
            Texts(c.Chat.InChat + "," + c.Chat.ReduceChat + "," + c.Chat.ChangeChar);
            // The rarity label's id is derived from Rare, so Rare 3 must resolve "@5103".
            Text("@" + (5100 + c.Rare));
            foreach (BulletTemplate b in c.BulletList)
            {
                Sound(b.fireSound); Sound(b.hitSound); Sound(b.reflectSound);
            }
        }
        // Distinct and OrderBy make this a check on the set of bullet types, which must be exactly
        // 1 to 5 whatever the row order or repeats.
        Assert.Equal(new[] { 1, 2, 3, 4, 5 }, BulletTemplate.Dic().Values.Select(b => b.Type).Distinct().OrderBy(t => t));
        // The MaxLevel global is stored as a float, so it is cast before being compared with the
        // number of level rows.
        Assert.Equal((int)GlobalTemplate.Tem("MaxLevel").value, LevelTemplate.Dic().Count);
        foreach (LevelTemplate l in LevelTemplate.Dic().Values)
        {
            Text(l.BeginChat);
            Assert.NotNull(Resources.Load<TextAsset>("Levels/" + l.JsonName));
            // Theme 0 skips the check; any other theme's row must name a BalloonTrunk that exists
            // in the balloon table.
            Assert.True(l.Theme == 0 || BalloonTemplate.Tem(ThemeTemplate.Tem(l.Theme.ToString()).BalloonTrunk) != null, l.key);
        }
        foreach (TalentTemplate t in TalentTemplate.Dic().Values)
        {
            Texts(t.Name + "," + t.Intro + "," + t.ShortIntro);
        }
        foreach (string b in new[] { "Trunk", "Balloon_cash", "Balloon_theme01", "Balloon_theme02" })
        {
            Sound(BalloonTemplate.Tem(b).ExplodeSound);
        }
        foreach (string g in new[] { "MaxLevel", "InitCash", "FinishCash", "KnifeCash", "AdsCash", "RebornKnife" })
        {
            Assert.NotNull(GlobalTemplate.Tem(g));
        }
        Texts("@2001,@2002,@4005,@4006,@4007,@5000,@5000_1,@5105,@5106,@5107,@5108,@5110,@5111,@5112,@5113,@5114,@5115,@5116,@10005,@10006,@10007");
        foreach (string s in new[] { "9019", "bgm_001", "bgm_002", "finish_001", "finish_002", "game_001", "game_002", "game_004", "game_008", "game_009" })
        {
            Sound(s);
        }
    }

    [Theory]
    [InlineData("")]
    // A comma as the decimal mark must not change how the tables' fractions read.
    [InlineData("de-DE")]
    public void RowsGiveTypedCells(string culture)
    {
        // An empty name gives the invariant culture, while de-DE writes decimals with a comma, so
        // fractions such as 0.3 and 0.25 must read the same in both cases.
        CultureInfo.CurrentCulture = new CultureInfo(culture);
        ConfigManager.Reset();
        CharacterTemplate c = CharacterTemplate.Tem("C0006");
        Assert.Equal((6, 6, 3), (c.Index, c.Type, c.Rare));
        Assert.Equal(("B0006", 1, 0.3f), (c.Bullet.key, c.ShowBoard.Type, c.ShowBoard.BulletDelay));
        TalentTemplate t = TalentTemplate.Tem("T2_02");
        Assert.Equal((0.1f, 200), (t.value, t.Cost));
        LevelTemplate l = LevelTemplate.Tem("Lv002");
        Assert.Equal(("Level002", 25, 1), (l.JsonName, l.KnifeCount, l.Theme));
        Assert.Equal(0.25f, BulletTemplate.Tem("B0004").Radius);
        Assert.Equal(0.6f, SoundTemplate.Tem("bgm_001").Volume);
        Assert.Equal(3f, GlobalTemplate.Tem("MaxLevel").value);
    }

    [Theory]
    [InlineData("chinese", "英雄")]
    [InlineData("english", "Heroes")]
    public void ChineseStringsOnlyWhenTheLanguageConvertsToChinese(string language, string heroes)
    {
        // Only the language hook changes between the two cases, so the same id must come out in
        // Chinese or in English.
        ConfigManager.onLanguageConvert = l => language;
        ConfigManager.Reset();
        Assert.Equal(heroes, StringTemplate.Tem("@4005").text);
    }
}
