/*
 * Opens CharacterScene with its intro slots in place, taps its cells and buttons through
 * CustomButton's pointer events, and checks the hero list, cash spent on ability, star upgrades,
 * equipping and scene changes. Costs are read back from the single ohayoo_game_moneyflow event,
 * tips from the Label under the canvas, and scene loads from the name of SceneManager's active
 * scene. In these cases an ability point costs 2 cash, whether bought with one tap or by holding.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class CharacterSceneTests : Prefabs
{
    static CharacterManager CM => CharacterManager.Instance;
    static GameManager GM => GameManager.getInstance();
    static string Str(string key) => StringTemplate.Tem(key).text;
    CharacterScene mScene;

    public CharacterSceneTests()
    {
        // Registers what the screen instantiates: the cell, the tip with its Label, and the
        // cash-ads layer with its named children. The canvas is where the tip is looked up.
        CharacterItemPrefab();
        Ui("UI/Prefabs/Common/Tips", "Label");
        Ui("UI/Prefabs/Common/CashAdsLayer", "CashLabel", "AdsBtn", "CloseBtn");
        Node("Canvas", null, typeof(Canvas));
    }

    // The screen as its scene loads, with the intro slots nested in their layer as the scene holds them.
    void Open(int cash = 100)
    {
        GM.SetCashCount(cash);
        mScene = Scenes.Build<CharacterScene>();
        for (int i = 1; i <= 5; i++)
        {
            // For example, i = 3 gives Line03 and Intros03.
            Node(string.Format("Line{0:D2}", i), mScene.ccIntrosLayer, typeof(Image));
            GameObject slot = mScene.gameObject.FindGameObjectByName(string.Format("Intros{0:D2}", i));
            slot.transform.SetParent(mScene.ccIntrosLayerTransform, false);
            Node("Cover", slot);
            Node("Lock", slot);
            Node("Icon", slot, typeof(Image));
        }
        // Lets the screen's start-up run before any tap.
        Step(0.1f);
    }

    CharacterItem[] Cells => mScene.ccScrollView.GetComponentsInChildren<CharacterItem>();

    // Opens the screen and picks the hero's cell; its strengthen panel slides in before its buttons take taps.
    void Select(int index, int cash = 100)
    {
        Open(cash);
        // Cells are in hero order, so hero n is Cells[n - 1].
        Press(Cells[index - 1]);
        Step(0.5f);
    }

    static PointerEventData Pointer() => new PointerEventData(null);

    // A tap reaches a button only while its image takes raycasts.
    static CustomButton Down(Component button)
    {
        Image image = button.GetComponent<Image>();
        // A button whose image ignores raycasts fails here instead of taking a tap a player could
        // not make.
        Assert.True(image == null || image.raycastTarget);
        CustomButton b = button.GetComponent<CustomButton>();
        b.OnPointerDown(Pointer());
        return b;
    }

    static void Press(Component button) => Down(button).OnPointerUp(Pointer());

    static int Cash => GM.GetCashCount();

    // The one cash change the screen made, as reported: a reduction by that much, for that reason.
    void Charged(int cost, string reason) => Assert.Contains(string.Format("[addorreduce, 0], [mchange, {0}], [moneyleft, {1}], [reason, {2}]",
        cost, Cash, reason), Assert.Single(Events("ohayoo_game_moneyflow")));

    [Fact]
    public void TheScreenListsTheHeroesAndShowsTheEquippedOne()
    {
        CM.Unlock(3);
        CM.SetUsed(3);
        Open(1500);
        Assert.Same(mScene, GM.GetCharacterScene());
        Assert.Equal(Enumerable.Range(1, 7), Cells.Select(c => c.GetCharacterIndex()));
        Assert.Equal(new[] { false, false, true, false, false, false, false }, Cells.Select(c => c.ccSelect.activeSelf));
        // The equipped hero's cell is the selected one, and its name and the @5110 label fill the
        // panel. 1500 cash reads as 1.5K.
        Assert.True(Cells[2].ccUsed.activeSelf);
        Assert.Equal(Str("@6003"), mScene.ccCharacterName_Text.text);
        Assert.Equal(Str("@5110"), mScene.ccEquipBtnLabel_Text.text);
        Assert.Equal("1.5K", mScene.ccCashLabel_Text.text);
        Assert.NotEmpty(mScene.ccMapRoot.GetComponentsInChildren<Character>());
    }

    [Fact]
    public void AClickChargesTheRecoverCostOnceAndAddsOnePoint()
    {
        CM.Unlock(2);
        CM.SetAbilityCurrent(2, 5);
        Select(2);
        Press(mScene.ccRecoverBtn_CustomButton);
        // One point at ability 5 costs 2: cash goes from 100 to 98, ability to 6, and the label
        // shows the new cash.
        Assert.Equal(98, Cash);
        Charged(2, "abilityOnce");
        Assert.Equal(6, CM.GetAbilityCurrent(2));
        Assert.Equal("98", mScene.ccCashLabel_Text.text);
    }

    // Held past 0.5 s the button adds a point every 0.03 s until ability is full or cash runs short,
    // then charges the whole difference once; a release mid-hold charges what was added, no click on top.
    [Theory]
    [InlineData(100, 2f, 15, 70)]
    [InlineData(11, 2f, 5, 1)]
    [InlineData(100, 0.6f, 3, 94)]
    public void HoldingChargesTheDifferenceOnceAtTouchEnd(int cash, float held, int points, int left)
    {
        CM.Unlock(2);
        CM.SetAbilityCurrent(2, 5);
        Select(2, cash);
        // At cash 100 a 2 s hold stops at 15 points (ability 20) for 30. At cash 11 it stops after
        // 5 points for 10, leaving 1, which is less than a point's 2. A 0.6 s hold gets 0.1 s of
        // repeats, so 3 points for 6.
        CustomButton b = Down(mScene.ccRecoverBtn_CustomButton);
        Step(held);
        b.OnPointerUp(Pointer());
        Assert.Equal(left, Cash);
        Charged(cash - left, "abilityTouch");
        Assert.Equal(5 + points, CM.GetAbilityCurrent(2));
    }

    [Fact]
    public void TooLittleCashOpensTheAdLayerAndAddsNothing()
    {
        CM.Unlock(2);
        CM.SetAbilityCurrent(2, 5);
        Select(2, 1);
        Press(mScene.ccRecoverBtn_CustomButton);
        // With 1 cash, below a point's cost of 2, the press opens the cash-ads layer instead. Its
        // label shows 100 and its ads button is hidden.
        CashAdsLayer layer = mScene.ccPopLayer.GetComponentsInChildren<CashAdsLayer>().FirstOrDefault();
        Assert.Equal("100", layer.ccCashLabel_Text.text);
        Assert.False(layer.ccAdsBtn.activeSelf);
        Press(layer.ccCloseBtn_CustomButton);
        Step(0.5f);
        // Half a second after closing, the layer is gone, and neither cash nor ability has
        // changed.
        Assert.False(layer);
        Assert.Equal(1, Cash);
        Assert.Equal(5, CM.GetAbilityCurrent(2));
    }

    [Fact]
    public void TheUpStarButtonUnlocksThenUpgradesWithFragments()
    {
        CM.AddFragment(2, 35);
        CM.AddFragment(3, 5);
        // Hero 3 has only 5 fragments, so there is no red dot and the press leaves it locked. Hero
        // 2, with 35, shows the dot and the unlock label.
        Select(3);
        Assert.False(mScene.ccReddot.activeSelf);
        Press(mScene.ccUPStarBtn_CustomButton);
        Assert.False(CM.IsUnlock(3));
        Press(Cells[1]);
        Step(0.5f);
        Assert.True(mScene.ccReddot.activeSelf);
        Assert.Equal(Str("@5108"), mScene.ccUPStarBtnLabel_Text.text);
        Press(mScene.ccUPStarBtn_CustomButton);
        Assert.True(CM.IsUnlock(2));
        Assert.Equal(Str("@5107"), mScene.ccUPStarBtnLabel_Text.text);
        // The second press upgrades hero 2 to level 2, leaving 5 of the 35 fragments, and the
        // fragment node is hidden.
        Press(mScene.ccUPStarBtn_CustomButton);
        Assert.Equal(new[] { 2, 5 }, new[] { CM.GetLevel(2), CM.GetFragment(2) });
        Assert.False(mScene.ccFragmentNode.activeSelf);
    }

    [Fact]
    public void TheEquipButtonEquipsTheSelectedHeroAndStartsTheGame()
    {
        CM.Unlock(3);
        Select(3);
        Press(mScene.ccEquipBtn_CustomButton);
        Assert.Equal(3, CM.GetUsed());
        // Only the equipped hero's cell shows as used, and equipping loads LoadingScene.
        Assert.Equal(new[] { false, false, true }, Cells.Take(3).Select(c => c.ccUsed.activeSelf));
        Assert.Equal("LoadingScene", SceneManager.GetActiveScene().name);
    }

    [Theory]
    [InlineData(false, "@5111", "@10006")]
    [InlineData(true, "@5113", "@10005")]
    public void ALockedOrTiredHeroIsNotEquipped(bool unlocked, string label, string tip)
    {
        // A locked hero shows @5111 and tip @10006. An unlocked hero with ability 0 shows @5113
        // and tip @10005.
        if (unlocked)
        {
            CM.Unlock(2);
            CM.SetAbilityCurrent(2, 0);
        }
        Select(2);
        Assert.Equal(Str(label), mScene.ccEquipBtnLabel_Text.text);
        Press(mScene.ccEquipBtn_CustomButton);
        // The equipped hero stays 1 and no scene loads, so the active scene keeps an empty name.
        Assert.Equal(1, CM.GetUsed());
        Assert.Equal("", SceneManager.GetActiveScene().name);
        Assert.Equal(Str(tip), Object.FindObjectOfType<Canvas>().gameObject.FindGameObjectByName("Label").GetComponent<Text>().text);
    }

    [Fact]
    public void TheBackButtonGoesToTheGameScene()
    {
        Open();
        Press(mScene.ccBackBtn_CustomButton);
        Assert.Equal("GameScene", SceneManager.GetActiveScene().name);
    }
}
