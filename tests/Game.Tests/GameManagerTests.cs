/*
 * Checks the game manager's level wrapping and saved level, the one-time starting cash, and the
 * cash and diamond flow with its analytics. It also checks the pause, resume and slow-time eases
 * of the time scale.
 */
using UnityEngine;
using Xunit;

public class GameManagerTests : GameTest
{
    static GameManager GM => GameManager.getInstance();

    [Theory]
    [InlineData(3, 3)]
    [InlineData(4, 1)]
    [InlineData(6, 3)]
    public void LevelsPastMaxLevelWrapOntoTheLevelRows(int level, int row)
    {
        // Levels past the last row cycle back: with three rows, level 4 maps to row 1 and level 6
        // to row 3.
        GM.SetLevelIndex(level);
        Assert.Equal(row, GM.GetFakeLevelIndex());
        Assert.Equal("Lv00" + row, GM.GetCurrentLevelTemplate().key);
    }

    [Fact]
    public void TheLevelIsKeptInPlayerPrefs()
    {
        Assert.Equal(1, GM.CurrentLevel);
        GM.SetLevelIndex(5);
        // Clear drops the manager, so the next read must come back from PlayerPrefs.
        GameManager.Clear();
        Assert.Equal(5, GM.CurrentLevel);
        GM.NextLevel();
        GameManager.Clear();
        Assert.Equal(6, GM.CurrentLevel);
        Assert.Equal(6, PlayerPrefs.GetInt("LevelIndex"));
    }

    [Fact]
    public void InitialCashIsGivenOnce()
    {
        // Repeat calls, even on a fresh manager, leave 200 cash and a single moneyflow event.
        GM.CheckInitCash();
        GM.CheckInitCash();
        GameManager.Clear();
        GM.CheckInitCash();
        Assert.Equal(200, GM.GetCashCount());
        Assert.Contains("[moneytype, cash], [addorreduce, 1], [mchange, 200], [moneyleft, 200], [reason, initCash]", Assert.Single(Events("ohayoo_game_moneyflow")));
    }

    [Fact]
    public void NegativeAmountsReduceCashAndDiamondsAndReportAReduction()
    {
        GM.AddCashCount(100, "finish");
        // A negative amount is reported as addorreduce 0 with its size in mchange, as the flow
        // entries below show.
        GM.AddCashCount(-30, "talent");
        GM.AddDiamondCount(10, "box");
        GM.AddDiamondCount(-4, "unlock");
        Assert.Equal((70, 6), (GM.GetCashCount(), GM.GetDiamondCount()));
        var flow = Events("ohayoo_game_moneyflow");
        Assert.Equal(4, flow.Count);
        Assert.Contains("[moneytype, cash], [addorreduce, 1], [mchange, 100], [moneyleft, 100], [reason, finish]", flow[0]);
        Assert.Contains("[moneytype, cash], [addorreduce, 0], [mchange, 30], [moneyleft, 70], [reason, talent]", flow[1]);
        Assert.Contains("[addorreduce, 0], [mchange, 4], [moneyleft, 6], [reason, unlock]", flow[3]);
    }

    [Fact]
    public void GamePauseEasesTimeToAStopOnUnscaledTime()
    {
        GM.GamePause();
        // After a fifteenth of a second the ease is midway. A tenth of a second more brings the
        // scale to 0, which does not count as slow time.
        Step(1f / 15);
        Assert.InRange(Time.timeScale, 0.1f, 0.9f);
        Step(0.1f);
        Assert.Equal(0f, Time.timeScale);
        Assert.False(GM.IsSlowTime);
        Step(0.5f);
        Assert.Equal(0f, Time.timeScale);
    }

    [Fact]
    public void GameResumeRestoresFullSpeedAndKillsTheEase()
    {
        GM.GamePause();
        Step(1f / 30);
        GM.GameResume();
        Assert.Equal(1f, Time.timeScale);
        // The killed ease must not pull the scale down again.
        Step(0.5f);
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void SlowTimeDefaultBringsTheScaleWellUnderOne()
    {
        GM.SlowTime();
        Assert.True(GM.IsSlowTime);
        // Slow time is flagged while the scale eases and cleared once it settles at 0.2.
        Step(0.4f);
        Assert.Equal(0.2f, Time.timeScale, 3);
        Assert.False(GM.IsSlowTime);
    }
}
