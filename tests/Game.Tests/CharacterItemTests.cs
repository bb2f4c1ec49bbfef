using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

public class CharacterItemTests : GameTest
{
    static CharacterManager CM => CharacterManager.Instance;

    public CharacterItemTests()
    {
        Prefab("UI/Prefabs/CharacterScene/CharacterItem", go =>
        {
            Node("Icon", go, typeof(Image));
            Node("Select", go);
            Node("Lock", go);
            Node("Used", go);
        });
    }

    // A cell as CharacterScene makes it: CharacterItem.Create, filled by the grid with its CItem.
    static CharacterItem Item(int index)
    {
        ScrollRectSwapperGrid grid = Node("ScrollView", null, typeof(ScrollRectSwapperGrid)).GetComponent<ScrollRectSwapperGrid>();
        CharacterItem item = null;
        grid.onCreateCellItem = () => (item = CharacterItem.Create()).gameObject;
        grid.Add(ItemManager.Instance.cItems[index - 1], true);
        return item;
    }

    [Fact]
    public void TheGridHandsEachCellItsCharacterInOrder()
    {
        GameObject view = Node("ScrollView", null, typeof(ScrollRectSwapperGrid));
        GameObject content = Node("Content", Node("Viewport", view));
        ScrollRectSwapperGrid grid = view.GetComponent<ScrollRectSwapperGrid>();
        List<CharacterItem> items = new List<CharacterItem>();
        foreach (CItem c in ItemManager.Instance.cItems)
        {
            grid.Add(c, true);
        }
        grid.onCreateCellItem += () => { CharacterItem i = CharacterItem.Create(); items.Add(i); return i.gameObject; };
        grid.ExcuteUpdate();
        grid.ExcuteUpdate();
        Assert.Equal(Enumerable.Range(1, 7), items.Select(i => i.GetCharacterIndex()));
        Assert.All(items, i => Assert.Same(content.transform, i.transform.parent));
        Assert.Equal(new Vector3(200f, -240f, 0f), items[4].transform.localPosition);
        Assert.Equal("icon_role03", items[2].ccIcon_Image.sprite.name);
        Assert.True(items[0].mIsUse && items[0].mIsDefaultCharacter && items[0].mIsUnlock && !items[0].mIsTired);
        Assert.True(items[1].ccLock.activeSelf && !items[1].ccUsed.activeSelf && !items[1].ccSelect.activeSelf);
    }

    [Fact]
    public void AClickOnTheCellReachesItsCallbackAndSelects()
    {
        CharacterItem item = Item(2);
        CharacterItem clicked = null;
        item.ClickItemCallback = i => { clicked = i; i.Selected(); };
        CustomButton button = item.GetComponent<CustomButton>();
        button.OnPointerDown(new PointerEventData(null));
        button.OnPointerUp(new PointerEventData(null));
        Assert.Same(item, clicked);
        Assert.True(item.ccSelect.activeSelf);
        item.UnSelected();
        Assert.False(item.ccSelect.activeSelf);
    }

    [Fact]
    public void UnlockSpendsTheUnlockFragmentsAndStartsFull()
    {
        CM.AddFragment(2, 25);
        CharacterItem item = Item(2);
        Assert.False(item.mIsUnlock);
        Assert.Equal(10, item.mNeedFragment);
        item.Unlock();
        Assert.True(CM.IsUnlock(2));
        Assert.Equal(15, CM.GetFragment(2));
        Assert.Equal(new[] { 1, 15, 20, 20, 20, 2 }, new[] { item.mLevel, item.mCurrentFragment, item.mNeedFragment, item.mCurrentAbility, item.mTotalAbility, item.mRecoverCost });
        Assert.True(item.mIsAbilityFull);
        Assert.False(item.ccLock.activeSelf);
    }

    [Fact]
    public void FreeAllNeedsNoFragments()
    {
        GameManager.getInstance().IsFreeAll = true;
        Assert.Equal(0, Item(7).mNeedFragment);
    }

    [Fact]
    public void UpgradeSpendsFragmentsRaisesTheLevelAndKeepsTheAbilityHeld()
    {
        CM.Unlock(2);
        CM.AddFragment(2, 25);
        CharacterItem item = Item(2);
        item.UpgradeStar();
        Assert.Equal(2, CM.GetLevel(2));
        Assert.Equal(new[] { 2, 5, 30, 20, 25, 3 }, new[] { item.mLevel, item.mCurrentFragment, item.mNeedFragment, item.mCurrentAbility, item.mTotalAbility, item.mRecoverCost });
        Assert.False(item.mIsAbilityFull || item.IsMaxLevel());
        CM.SetLevel(2, 4);
        CM.AddFragment(2, 45);
        item = Item(2);
        item.UpgradeStar();
        Assert.True(item.IsMaxLevel());
        Assert.Equal(0, item.mNeedFragment);
    }

    [Fact]
    public void RecoveryShowsPointsAndStoresWhatCashPaidFor()
    {
        CM.Unlock(2);
        CM.SetAbilityCurrent(2, 0);
        CharacterItem item = Item(2);
        Assert.True(item.mIsTired);
        item.AddAbility();
        Assert.Equal(1, item.mCurrentAbility);
        Assert.False(item.mIsTired);
        Assert.Equal(0, CM.GetAbilityCurrent(2));
        item.SetAbility(11);
        Assert.Equal(5, CM.GetAbilityCurrent(2));
        Assert.Equal(5, item.mCurrentAbility);
        item.SetAbility(30);
        Assert.True(item.mIsAbilityFull);
    }

    [Fact]
    public void EquipMakesTheHeroTheUsedOne()
    {
        CM.Unlock(3);
        CharacterItem used = Item(1), item = Item(3);
        used.UnEquip();
        item.Equip();
        Assert.Equal(3, CM.GetUsed());
        Assert.True(item.mIsUse && item.ccUsed.activeSelf);
        Assert.False(used.mIsUse || used.ccUsed.activeSelf);
        Assert.True(Item(3).mIsUse);
    }

    [Fact]
    public void SceneIconsTakeTheHerosIconAndRarityColour()
    {
        CharacterItem item = Item(5);
        Image top = Node("Top", null, typeof(Image)).GetComponent<Image>();
        Image icon = Node("Icon", null, typeof(Image)).GetComponent<Image>();
        Image ability = Node("Ability", null, typeof(Image)).GetComponent<Image>();
        item.RefreshSceneIcon(top, icon);
        item.RefreshAbilityIcon(ability);
        Assert.Equal(CM.GetRareColor(2), top.color);
        Assert.Equal("icon_role05", icon.sprite.name);
        Assert.Same(icon.sprite, ability.sprite);
    }
}
