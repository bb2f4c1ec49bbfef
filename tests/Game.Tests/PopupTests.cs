/*
 * Opens each popup on its own under a canvas and checks labels, button visibility, callbacks,
 * unpaid and paid purchases, ads and timed hiding. Each case builds the popup's prefab with Ui,
 * shows it, presses its buttons through Press and advances frames with Step. A destroyed layer is
 * checked with !layer, which Unity's object equality makes true. Rewarded ads pay nothing in these
 * cases: each ad button is hidden, and pressing it only reports a failed show.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

public class PopupTests : GameTest
{
    readonly Transform mParent;
    static GameManager GM => GameManager.getInstance();

    public PopupTests()
    {
        // Tip labels are looked up from the canvas, mParent.parent, rather than from the pop
        // layer.
        mParent = Node("PopLayer", Node("Canvas", null, typeof(Canvas))).transform;
        Ui("UI/Prefabs/Common/Tips", "Label");
    }

    static string Label(Component layer, string name) => layer.gameObject.FindGameObjectByName(name).GetComponent<Text>().text;

    static bool Shown(Component layer, string name) => layer.gameObject.FindGameObjectByName(name).activeSelf;

    static string Str(string key) => StringTemplate.Tem(key).text;

    [Fact]
    public void FinishClaimAddsTheCashAndClosesWithFalse()
    {
        Ui("UI/Prefabs/GameScene/FinishLayer", "CashLabel", "AdsCashLabel", "ClaimBtn", "AdsBtn");
        GM.SetCashCount(10);
        List<bool> closes = new List<bool>();
        // 1500 cash shows as 1.5K, and the ad offer shows three times that, 4.5K.
        FinishLayer layer = FinishLayer.Create(mParent, 1500, closes.Add);
        layer.doPanelClickedAction(PopupPanel.ShowAction.eFadeAndScale, true, 0);
        Step(0.4f);
        Assert.Equal("1.5K", Label(layer, "CashLabel"));
        Assert.Equal("4.5K", Label(layer, "AdsCashLabel"));
        Assert.False(Shown(layer, "AdsBtn"));
        // The hidden ad button still reacts: the failed show is reported, nothing is paid and the
        // layer stays open.
        Press(layer, "AdsBtn");
        Assert.Empty(closes);
        Assert.Equal(10, GM.GetCashCount());
        Assert.Contains(Events("ohayoo_game_show_end"), e => e.Contains("ad_reward_game_finishCash") && e.Contains("failed"));
        Press(layer, "ClaimBtn");
        // The second Claim is ignored: there is one close with false, and cash rises once, from 10
        // to 1510.
        Press(layer, "ClaimBtn");
        Assert.Equal(new[] { false }, closes);
        Assert.Equal(1510, GM.GetCashCount());
        Assert.Contains(Events("ohayoo_game_moneyflow"), e => e.Contains("[reason, finish]"));
        // The close animation ends within 0.3 s and destroys the layer.
        Step(0.3f);
        Assert.True(!layer);
    }

    [Fact]
    public void DieLayerRestartsAndTheUnpaidRebornAdRevivesNobody()
    {
        Ui("UI/Prefabs/GameScene/DieLayer", "KnifeLabel", "RebornBtn", "RestartBtn");
        int reborns = 0, restarts = 0;
        DieLayer layer = DieLayer.Create(mParent, 2, 1, k => reborns++, () => restarts++);
        layer.doPanelClickedAction(PopupPanel.ShowAction.eNormalFade, true, 0);
        Assert.Equal("x5", Label(layer, "KnifeLabel"));
        Assert.False(Shown(layer, "RebornBtn"));
        // The unpaid reborn ad leaves the layer open and counts no reborn.
        Press(layer, "RebornBtn");
        Step(0.5f);
        Assert.True(layer);
        Assert.Equal(0, reborns + GM.mRebornCount);
        Assert.Empty(Events("UEvent_reborn"));
        Press(layer, "RestartBtn");
        // Restart runs its callback once, however often it is pressed.
        Press(layer, "RestartBtn");
        Assert.Equal(1, restarts);
        Step(0.3f);
        Assert.True(!layer);
    }

    [Theory]
    [InlineData("ContinueBtn", "continue")]
    [InlineData("RestartBtn", "restart,restartCb")]
    [InlineData("CharacterBtn", "character,characterCb")]
    public void PauseMenuReportsItsWayRunsItsCallbackAndResumes(string button, string calls)
    {
        Ui("UI/Prefabs/GameScene/GameSetting", "ContinueBtn", "RestartBtn", "CharacterBtn");
        List<string> got = new List<string>();
        GM.GamePause();
        // The callbacks record the pop, the way handed to the tracking callback, the restart and
        // character callbacks, and resume, which also resumes the manager.
        GameSetting layer = GameSetting.Create(mParent, () => got.Add("pop"), got.Add, () => got.Add("restartCb"), () => got.Add("characterCb"),
            () => { got.Add("resume"); GM.GameResume(); });
        layer.doPanelClickedAction(PopupPanel.ShowAction.eFadeAndScale, true, 0);
        Step(0.5f);
        Assert.Equal(0f, Time.timeScale);
        Assert.Equal(1f, layer.GetComponent<CanvasGroup>().alpha);
        Assert.Equal(1f, layer.transform.localScale.x, 3);
        // The chosen button runs its callbacks and resumes. The Continue press after it is
        // ignored, so a single way and a single resume are expected.
        Press(layer, button);
        Press(layer, "ContinueBtn");
        Assert.Equal("pop," + calls + ",resume", string.Join(",", got));
        Assert.Equal(1f, Time.timeScale);
        Step(0.3f);
        Assert.True(!layer);
    }

    [Fact]
    public void HomeSettingSwitchesSettingsBuysNoAdsAndOpensCheating()
    {
        Ui("UI/Prefabs/GameScene/HomeSetting", "SoundBtn", "SoundOff", "VibrateBtn", "VibrateOff", "NoAdsBtn", "RestoreBtn", "CheatingBtn", "CloseBtn");
        int cheats = 0;
        HomeSetting layer = HomeSetting.Create(mParent, () => cheats++);
        Assert.False(Shown(layer, "SoundOff") || Shown(layer, "VibrateOff"));
        // Each press turns its setting off and shows its Off mark. A second press on Sound turns
        // sound back on.
        Press(layer, "SoundBtn");
        Press(layer, "VibrateBtn");
        Assert.False(SampleSound2D.IsSoundOpened || GameApplication.Instance.IsTapticImpactOpened);
        Assert.True(Shown(layer, "SoundOff") && Shown(layer, "VibrateOff"));
        Press(layer, "SoundBtn");
        Assert.True(SampleSound2D.IsSoundOpened && !Shown(layer, "SoundOff"));

        // With purchases failing, No Ads and Restore leave the button shown. Once purchases
        // succeed, No Ads hides it.
        Press(layer, "NoAdsBtn");
        Press(layer, "RestoreBtn");
        Assert.Contains("IapRestore", Logs);
        Assert.True(Shown(layer, "NoAdsBtn"));
        YHApplicationAndroidImp.TestPurchaseSucceeds = true;
        Press(layer, "NoAdsBtn");
        Assert.False(Shown(layer, "NoAdsBtn"));

        // The cheating layer opens only on the fifth press.
        for (int i = 0; i < 4; i++) Press(layer, "CheatingBtn");
        Assert.Equal(0, cheats);
        Press(layer, "CheatingBtn");
        Assert.Equal(1, cheats);
        Step(0.3f);
        Assert.True(!layer);
    }

    [Fact]
    public void CheatingSetsTheLevelAddsCashAndKnivesAndFreesAll()
    {
        Ui("UI/Prefabs/GameScene/CheatingLayer", "LevelLabel", "LevelSubBtn", "LevelAddBtn", "GotoLevelBtn", "CashBtn", "KnifeBtn", "FreeAllBtn", "FreeAllLabel", "CloseBtn");
        Prefab("Entities/Characters/Character01", go => { Node("FirePos", go); Node("Trunk", go, typeof(Animator)); });
        Character hero = CharacterUtilsHelper.Create(CharacterTemplate.Tem("C0001"), mParent, null, false);
        int knives = 0, restarts = 0, refreshes = 0;
        hero.RefreshKnifeCallback = n => knives += n;
        CheatingLayer layer = CheatingLayer.Create(mParent, hero, 2, () => restarts++, () => refreshes++);
        Step(0.4f);
        Assert.Equal(1f, layer.GetComponent<CanvasGroup>().alpha);
        // The level starts at 2 and does not go below 1; two adds then reach 3.
        Press(layer, "LevelSubBtn");
        Press(layer, "LevelSubBtn");
        Assert.Equal("1", Label(layer, "LevelLabel"));
        Press(layer, "LevelAddBtn");
        Press(layer, "LevelAddBtn");
        Assert.Equal("3", Label(layer, "LevelLabel"));
        Press(layer, "CashBtn");
        Assert.Equal(10000, GM.GetCashCount());
        Assert.Equal(1, refreshes);
        // The knife button gives 10 knives and reports them through the hero's refresh callback.
        Press(layer, "KnifeBtn");
        Assert.Equal(10, hero.mKnifeCount);
        Assert.Equal(10, knives);
        Press(layer, "FreeAllBtn");
        Assert.Equal("FreeAll: ON", Label(layer, "FreeAllLabel"));
        Press(layer, "GotoLevelBtn");
        Assert.Equal(1, restarts);
        Step(0.3f);
        Assert.True(!layer);
        // The chosen level and the free-all switch survive a fresh manager.
        GameManager.Clear();
        Assert.Equal(3, GM.CurrentLevel);
        Assert.True(GM.IsFreeAll);
    }

    [Fact]
    public void CashAdsLayerStaysUnpaidAndCloses()
    {
        Ui("UI/Prefabs/Common/CashAdsLayer", "CashLabel", "AdsBtn", "CloseBtn");
        GM.SetCashCount(5);
        int done = 0;
        CashAdsLayer layer = CashAdsLayer.Create(mParent, "character", 2, 1, 100, () => done++);
        Assert.Equal("100", Label(layer, "CashLabel"));
        Assert.False(Shown(layer, "AdsBtn"));
        // The unpaid ad keeps the layer open and pays nothing. Close then removes the layer
        // without calling back.
        Press(layer, "AdsBtn");
        Step(0.3f);
        Assert.True(layer);
        Assert.Equal(5, GM.GetCashCount());
        Assert.Empty(Events("UEvent_cashAds"));
        Assert.Contains(Events("ohayoo_game_show_end"), e => e.Contains("ad_reward_game_cash") && e.Contains("failed"));
        Press(layer, "CloseBtn");
        Step(0.3f);
        Assert.True(!layer);
        Assert.Equal(0, done);
    }

    [Fact]
    public void TalentLayerBuysWithCashAndShowsTheLevel()
    {
        // Paths like Talent02/Cost nest each row's nodes under its numbered Talent group.
        Ui("UI/Prefabs/GameScene/TalentLayer", Enumerable.Range(1, 4)
            .SelectMany(t => new[] { "Icon", "Name", "Intro", "Level", "Value", "Cost", "BuyBtn" }.Select(n => string.Format("Talent{0:D2}/{1}", t, n)))
            .Append("CloseBtn").ToArray());
        GM.SetCashCount(150);
        TalentLayer layer = TalentLayer.Create(mParent);
        Transform t2 = layer.gameObject.FindGameObjectByName("Talent02").transform;
        Assert.Equal(new[] { Str("@8002"), "0%", "100" }, new[] { Label(t2, "Name"), Label(t2, "Value"), Label(t2, "Cost") });
        Assert.Equal("icon_talent02", t2.gameObject.FindGameObjectByName("Icon").GetComponent<Image>().sprite.name);
        Assert.Equal("x1.00", Label(layer.gameObject.FindGameObjectByName("Talent04").transform, "Value"));
        // Level 1 of talent 2 costs 100: cash drops from 150 to 50, the value reads 5% and the
        // next cost reads 200.
        Press(t2, "BuyBtn");
        Assert.Equal(50, GM.GetCashCount());
        Assert.Equal(new[] { string.Format(Str("@2002"), 1), "5%", "200" }, new[] { Label(t2, "Level"), Label(t2, "Value"), Label(t2, "Cost") });
        // Fifty is too little, so the level stays at 1 and a tip with that template string appears
        // on the canvas.
        Press(t2, "BuyBtn");
        Assert.Equal(1, TalentManager.Instance.GetLevel(2));
        Assert.Equal(Str("@10007"), Label(mParent.parent, "Label"));
        GM.SetCashCount(1000);
        // Levels 2 and 3 cost 200 and 400, which takes 1000 down to 400. The third press at the
        // top level is refused, and the cost label switches to a template string.
        Press(t2, "BuyBtn");
        Press(t2, "BuyBtn");
        Press(t2, "BuyBtn");
        Assert.Equal(400, GM.GetCashCount());
        Assert.Equal(Str("@4007"), Label(t2, "Cost"));
        Press(layer, "CloseBtn");
        Step(0.3f);
        Assert.True(!layer);
    }

    [Fact]
    public void TipsShowTheTextAndGoAwayWhilePaused()
    {
        // With the time scale at 0, the tip still leaves between 1.4 and 1.6 s, so its timing
        // ignores the scale.
        Time.timeScale = 0f;
        Tips.Show("hello");
        Assert.Equal("hello", Label(mParent.parent, "Label"));
        Step(1.4f);
        Assert.NotNull(mParent.parent.gameObject.FindGameObjectByName("Tips"));
        Step(0.2f);
        Assert.Null(mParent.parent.gameObject.FindGameObjectByName("Tips"));
    }

    [Fact]
    public void TalentNoticesShowOneAfterAnother()
    {
        Ui("UI/Prefabs/GameScene/TalentEffectBoard", "Content", "Icon");
        List<TalentEffectBoard> queue = new List<TalentEffectBoard>();
        // Each board's finish callback destroys the head of the queue and shows the next, so only
        // one notice shows at a time.
        Action next = () =>
        {
            Object.DestroyImmediate(queue[0].gameObject);
            queue.RemoveAt(0);
            if (queue.Count > 0) queue[0].DoShowAction();
        };
        queue.Add(TalentEffectBoard.Create(mParent, "a", "icon_talent02", next));
        queue.Add(TalentEffectBoard.Create(mParent, "b", "icon_talent03", next));
        TalentEffectBoard second = queue[1];
        Assert.Equal("b", second.ccContent_Text.text);
        Assert.Equal("icon_talent03", second.ccIcon_Image.sprite.name);
        queue[0].DoShowAction();
        // The second notice stays at alpha 0 until the first finishes between 1.4 and 1.6 s. It
        // then shows, and is gone 1.6 s later.
        Step(1.4f);
        Assert.Equal(2, queue.Count);
        Assert.Equal(0f, second.GetComponent<CanvasGroup>().alpha);
        Step(0.2f);
        Assert.Same(second, queue.Single());
        Assert.Equal(1f, second.GetComponent<CanvasGroup>().alpha);
        Step(1.6f);
        Assert.Empty(queue);
    }

    [Fact]
    public void CharacterIntroTipOfTheExpressionButtonClosesItself()
    {
        Ui("UI/Prefabs/CharacterScene/CharacterIntroTip", "BG1", "Text1", "BG2", "Text2", "Arrow");
        // Type 2 uses BG2 and Text2 and sits 100 to the right of the given point. Type 1 uses BG1
        // and Text1 and sits 80 to the right.
        CharacterIntroTip chat = CharacterIntroTip.Create(mParent, new Vector2(10, 20), "hi", 2);
        CharacterIntroTip side = CharacterIntroTip.Create(mParent, new Vector2(10, 20), "yo", 1);
        Assert.True(Shown(chat, "BG2") && !Shown(chat, "BG1") && Shown(side, "BG1") && !Shown(side, "BG2"));
        Assert.Equal(new[] { "hi", "yo" }, new[] { Label(chat, "Text2"), Label(side, "Text1") });
        Assert.Equal(new Vector3(110, 20, 0), chat.transform.localPosition);
        Assert.Equal(new Vector3(90, 20, 0), side.transform.localPosition);
        Step(0.4f);
        Assert.Equal(1f, chat.transform.localScale.x, 3);
        // Type 2 closes itself within about 5 s, while type 1 stays until DoHide.
        Step(5f);
        Assert.True(!chat);
        Assert.True(side);
        side.DoHide();
        Step(0.4f);
        Assert.True(!side);
    }
}
