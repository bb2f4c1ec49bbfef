/*
 * Checks the character and talent managers against their template tables, the K and M cash labels
 * and the level timer. Character cases cover unlock, equip, per-level numbers, ability spending
 * and the red dot. Talent cases cover neutral values, buying and refusal, with each purchase
 * charging cash and logging a reduction.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class ManagerTests : GameTest
{
    static CharacterManager CM => CharacterManager.Instance;
    static TalentManager TM => TalentManager.Instance;
    /// <summary>
    /// Builds keys like C0002 by padding the number to four digits.
    /// </summary>
    static CharacterTemplate C(int i) => CharacterTemplate.Tem(string.Format("C{0:D4}", i));

    [Theory]
    [InlineData(999, "999")]
    [InlineData(1599, "1.5K")]
    [InlineData(2500000, "2.5M")]
    public void KMLabelsCutToOneDecimal(int value, string label)
    {
        Assert.Equal(label, KMHelper.KM(value));
    }

    [Fact]
    public void DefaultCharacterIsUnlockedEquippedAndHasNoAbility()
    {
        Assert.True(CM.IsUnlock(1));
        Assert.False(CM.IsUnlock(2));
        Assert.Equal(1, CM.GetUsed());
        Assert.Equal(1, CM.GetLevel(1));
        Assert.Equal(0, CM.GetAbilityCurrent(1));
        // The first hero's ability total is 0 at every level from 1 to 5.
        Assert.All(Enumerable.Range(1, 5), l => Assert.Equal(0, CM.GetAbilityTotal(C(1), l)));
        CM.Unlock(2);
        CM.SetUsed(2);
        Assert.True(CM.IsUnlock(2));
        Assert.Equal(2, CM.GetUsed());
    }

    [Fact]
    public void PerLevelNumbersComeFromTheTemplateLists()
    {
        CharacterTemplate t = C(2);
        Assert.Equal(5, CM.GetMaxLevel(t));
        Assert.Equal(new[] { 20, 30, 40 }, new[] { 1, 3, 5 }.Select(l => CM.GetAbilityTotal(t, l)));
        Assert.Equal(new[] { 2, 4, 6 }, new[] { 1, 3, 5 }.Select(l => CM.GetRecoverCost(t, l)));
        // A hero at its maximum level of 5 needs no more fragments.
        Assert.Equal(new[] { 10, 20, 50, 0 }, new[] { 0, 1, 4, 5 }.Select(l => CM.GetNeedFragment(t, l)));
        // A hero's current ability starts at its level 1 total, which is 20 here.
        Assert.Equal(20, CM.GetAbilityCurrent(2));
    }

    [Fact]
    public void SubAbilityLowersByOneAndAnswersTiredAtZero()
    {
        // SubAbility returns true only once the point it spends leaves 0.
        Assert.False(CM.SubAbility(2, 20));
        Assert.Equal(19, CM.GetAbilityCurrent(2));
        CM.SetAbilityCurrent(2, 1);
        Assert.True(CM.SubAbility(2, 20));
        Assert.Equal(0, CM.GetAbilityCurrent(2));
    }

    [Fact]
    public void RedDotShowsWhenFragmentsUnlockOrUpgradeAHero()
    {
        CM.AddFragment(1, 100);
        CM.AddFragment(3, 14);
        Assert.False(CM.GetCanShowReddot());
        // Hero 3 is locked, and 15 fragments turn the dot on where 14 did not. After unlocking, 25
        // fragments turn it on again until the hero reaches level 5.
        CM.AddFragment(3, 1);
        Assert.True(CM.GetCanShowReddot());
        CM.Unlock(3);
        CM.AddFragment(3, -15);
        Assert.False(CM.GetCanShowReddot());
        CM.AddFragment(3, 25);
        Assert.True(CM.GetCanShowReddot());
        CM.SetLevel(3, 5);
        Assert.False(CM.GetCanShowReddot());
    }

    [Fact]
    public void EachRarityHasItsOwnColour()
    {
        // Rarity values are used as 1-based indexes. The table holds four rarities, and each maps
        // to a different colour.
        Color[] colors = CharacterTemplate.Dic().Values.Select(t => t.Rare).Distinct().Select(r => CM.GetRareColor(r - 1)).ToArray();
        Assert.Equal(4, colors.Length);
        Assert.Equal(colors.Length, colors.Distinct().Count());
    }

    [Fact]
    public void TalentsNotBoughtAreNeutral()
    {
        Assert.Equal(1f, TM.GetBulletVolumRatio());
        Assert.Equal(0f, TM.GetFreeThrowRatio());
        Assert.Equal(0f, TM.GetFreeAbility());
        Assert.Equal(1f, TM.GetBulletFlyAddtionRatio());
        Assert.Equal("0,0,0,0", TM.GetTalentsLevelString());
    }

    [Fact]
    public void BuyingATalentSpendsItsCostAndGivesTheLevelsRatio()
    {
        System.Func<float>[] values = { TM.GetBulletVolumRatio, TM.GetFreeThrowRatio, TM.GetFreeAbility, TM.GetBulletFlyAddtionRatio };
        GameManager.getInstance().SetCashCount(3000);
        for (int talent = 1; talent <= 4; talent++)
        {
            for (int level = 1; level <= 3; level++)
            {
                TalentTemplate row = TalentTemplate.Tem(string.Format("T{0}_{1:D2}", talent, level));
                int cash = GameManager.getInstance().GetCashCount();
                Assert.True(TM.Buy(talent));
                Assert.Equal(cash - row.Cost, GameManager.getInstance().GetCashCount());
                Assert.Equal(row.value, values[talent - 1]());
            }
            Assert.False(TM.Buy(talent));
        }
        Assert.Equal("3,3,3,3", TM.GetTalentsLevelString());
        // Twelve purchases take 3000 down to 200, and a fourth buy at level 3 is refused for each
        // talent.
        Assert.Equal(200, GameManager.getInstance().GetCashCount());
        // The reason is matched as a prefix, so reasons with a suffix also count.
        Assert.Equal(12, Events("ohayoo_game_moneyflow").Count(e => e.Contains("[addorreduce, 0]") && e.Contains("[reason, talent")));
    }

    [Fact]
    public void BuyingATalentIsRefusedWhenCashIsShort()
    {
        GameManager.getInstance().SetCashCount(99);
        // 99 is one short of the 100 that talent 2's first level costs, so nothing changes and no
        // event is sent.
        Assert.False(TM.Buy(2));
        Assert.Equal(99, GameManager.getInstance().GetCashCount());
        Assert.Equal(0, TM.GetLevel(2));
        Assert.Empty(Events("ohayoo_game_moneyflow"));
    }

    [Fact]
    public void LevelTimeStandsStillWhileTheGameIsPaused()
    {
        GameTimeManager timer = GameTimeManager.getInstance();
        timer.ResetLevelTime();
        timer.StartTimer();
        Step(1f);
        GameManager.getInstance().GamePause();
        // With the time scale at 0, the two paused seconds add nothing to the level time. After
        // EndTimer, a further second adds nothing either.
        Step(2f);
        Assert.Equal(0f, Time.timeScale);
        Assert.Equal(1f, timer.GetLevelTime(), 1);
        GameManager.getInstance().GameResume();
        Step(1f);
        Assert.Equal(2f, timer.GetLevelTime(), 1);
        timer.EndTimer();
        Step(1f);
        Assert.Equal(2f, timer.GetLevelTime(), 1);
        timer.ResetLevelTime();
        Assert.Equal(0f, timer.GetLevelTime());
    }
}
