/*
 * Runs the game scene from its home screen: the first touches start play and throw, a finish pays
 * out and loads the next level, and death leads to reborn or restart. It also checks that the home
 * buttons open settings, talents and the character screen. Scene changes are checked through the
 * active scene name, and each leave passes through LoadingScene.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class GameSceneTests : Prefabs
{
    static GameManager GM => GameManager.getInstance();

    [Fact]
    public void TheScreenWakesOnItsLevelAndTheFirstTouchStartsThePlayWithAThrow()
    {
        GameScene gs = Scene();
        // One step lets the scene register with the manager and fill its home labels.
        Step(0.1f);
        Assert.Same(gs, GM.GetGameScene());
        Assert.True(gs.ccHomeLayer.activeSelf);
        Assert.False(gs.ccGameLayer.activeSelf);
        Assert.Equal("Level 1", gs.ccLevelLabel_Text.text);
        Assert.Equal("200", gs.ccCashLabel_Text.text);
        Assert.Equal("x20", gs.ccKnifeCount_Text.text);
        Assert.Equal(12, gs.ccKnifeLayerTransform.Cast<Transform>().Count(t => t.gameObject.activeSelf));
        // Two taps, each followed by 0.6 s, start play and throw two knives. That leaves 18 of 20
        // knives and two bullets in the map.
        for (int i = 0; i < 2; i++)
        {
            PointerEventData ped = new PointerEventData(null);
            gs.ccFullScreenEvent_UGUIEvent.OnPointerDown(ped);
            gs.ccFullScreenEvent_UGUIEvent.OnPointerUp(ped);
            Step(0.6f);
        }
        Assert.True(gs.ccGameLayer.activeSelf);
        Assert.False(gs.ccHomeLayer.activeSelf);
        Assert.False(gs.ccCashBg.activeSelf);
        Assert.Equal(StringTemplate.Tem("@3001").text, gs.ccGameLayer.FindGameObjectByName("Text2").GetComponent<Text>().text);
        Assert.Equal(18, Player.mKnifeCount);
        Assert.Equal(18, gs.ccKnifeLayerTransform.childCount);
        Assert.Equal(2, Map.gameObject.GetComponentsInChildren<Bullet01>().Length);
        Assert.Single(Events("UEvent_levelStart"));
    }

    [Fact]
    public void AFinishedLevelPaysItsCashAfterTheDelayThenTheNextLevelLoads()
    {
        GameScene gs = Scene();
        // With a 1 s delay there is no finish layer at 0.9 s, but there is one just after 1 s.
        GM.GameFinish(1f, 30);
        Step(0.9f);
        Assert.Null(Layer<FinishLayer>(gs.ccPopLayerTransform));
        Step(0.2f);
        Assert.Single(Events("UEvent_levelEnd"));
        Press(Layer<FinishLayer>(gs.ccPopLayerTransform), "ClaimBtn");
        // The total includes the starting 200 and the 30 passed to GameFinish. The failed
        // interstitial is still reported before level 2 loads.
        Assert.Equal(200 + 50 + 30, GM.GetCashCount());
        Assert.Contains(Events("ohayoo_game_show_end"), e => e.Contains("inter_end") && e.Contains("failed"));
        Assert.Equal(2, GM.GetLevelIndex());
        Assert.False(GM.IsFinish);
        Assert.Equal("LoadingScene", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void RebornGivesKnivesBackAndARestartAfterDeathReloadsTheLevel()
    {
        GameScene gs = Scene();
        Character hero = Player;
        GM.GameDie(0f);
        Step(0.1f);
        Assert.Single(Events("UEvent_levelFail"));
        // What the die layer does when the rewarded ad pays out: count the reborn, then call back.
        GM.mRebornCount++;
        // A reborn with 5 adds them to the hero's 20 knives and updates the label.
        gs.RebornGame(5);
        Assert.False(GM.IsDie);
        Assert.Equal(1, GM.mRebornCount);
        Assert.Equal(25, hero.mKnifeCount);
        Assert.Equal("x25", gs.ccKnifeCount_Text.text);
        GM.GameDie(0f);
        Step(0.1f);
        // Restarting after a second death disables the hero, clears the death and the reborn
        // count, keeps level 1 and reloads through LoadingScene.
        Press(Layer<DieLayer>(gs.ccPopLayerTransform), "RestartBtn");
        Assert.Contains(Events("ohayoo_game_show_end"), e => e.Contains("inter_die") && e.Contains("failed"));
        Assert.False(hero.gameObject.activeSelf);
        Assert.False(GM.IsDie);
        Assert.Equal(0, GM.mRebornCount);
        Assert.Equal(1, GM.GetLevelIndex());
        Assert.Equal("LoadingScene", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void TheButtonsOpenSettingsAndTalentsAndGoToTheCharacterScreen()
    {
        // The scene builds its popups from these prefabs, so the named buttons must exist before
        // the scene opens them.
        Ui("UI/Prefabs/GameScene/HomeSetting", "SoundBtn", "SoundOff", "VibrateBtn", "VibrateOff", "NoAdsBtn", "RestoreBtn", "CheatingBtn", "CloseBtn");
        Ui("UI/Prefabs/GameScene/GameSetting", "ContinueBtn", "RestartBtn", "CharacterBtn");
        Ui("UI/Prefabs/GameScene/TalentLayer", new[] { "CloseBtn" }.Concat(from t in new[] { 1, 2, 3, 4 }
            from n in new[] { "Icon", "Name", "Intro", "Level", "Value", "Cost", "BuyBtn" } select "Talent0" + t + "/" + n).ToArray());
        GameScene gs = Scene();
        Press(gs, "HomeSettingBtn");
        Assert.NotEmpty(gs.ccTopLayer.GetComponentsInChildren<HomeSetting>());
        Press(gs, "TalentBtn");
        // The first BuyBtn found buys a talent for 100, which takes the cash label from 200 to
        // 100.
        Press(Layer<TalentLayer>(gs.ccPopLayerTransform), "BuyBtn");
        Assert.Equal("100", gs.ccCashLabel_Text.text);
        Press(gs, "GameSettingBtn");
        // The pause eases the scale to 0 within 0.2 s, and Continue restores full speed at once.
        Step(0.2f);
        Assert.Equal(0f, Time.timeScale);
        Press(Layer<GameSetting>(gs.ccTopLayerTransform), "ContinueBtn");
        Assert.Equal(1f, Time.timeScale);
        Assert.Single(Events("UEvent_gameSettingPop"));
        Assert.Single(Events("UEvent_gameSettingClose"), e => e.Contains("[way, continue]"));
        Press(gs, "CharacterSceneBtn");
        Assert.Equal("LoadingScene", SceneManager.GetActiveScene().name);
    }
}
