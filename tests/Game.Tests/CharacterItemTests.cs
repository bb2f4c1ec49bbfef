/*
 * Checks CharacterItem's upgrade to the last level and its fragment need under free-all, using
 * cells built the way the character grid builds them.
 */
using Xunit;

public class CharacterItemTests : GameTest
{
    static CharacterManager CM => CharacterManager.Instance;

    public CharacterItemTests()
    {
        // Sets up the cell prefab before any Item call.
        CharacterItemPrefab();
    }

    // A cell as CharacterScene makes it: CharacterItem.Create, filled by the grid with its CItem.
    static CharacterItem Item(int index)
    {
        ScrollRectSwapperGrid grid = Node("ScrollView", null, typeof(ScrollRectSwapperGrid)).GetComponent<ScrollRectSwapperGrid>();
        CharacterItem item = null;
        grid.onCreateCellItem = () => (item = CharacterItem.Create()).gameObject;
        // cItems is zero-based, while heroes are numbered from 1.
        grid.Add(ItemManager.Instance.cItems[index - 1], true);
        return item;
    }

    [Fact]
    public void TheLastLevelIsMaxKeepsTheAbilityHeldAndFreeAllNeedsNoFragments()
    {
        CM.Unlock(2);
        CM.SetLevel(2, 4);
        CM.SetAbilityCurrent(2, 7);
        CM.AddFragment(2, 50);
        CharacterItem item = Item(2);
        Assert.False(item.IsMaxLevel());
        // From level 4, one upgrade reaches the maximum of 5. Fragments held and needed both drop
        // to 0, the held ability of 7 is kept, and total ability reads 40.
        item.UpgradeStar();
        Assert.True(item.IsMaxLevel());
        Assert.Equal(new[] { 5, 0, 0, 7, 40 }, new[] { item.mLevel, item.mCurrentFragment, item.mNeedFragment, CM.GetAbilityCurrent(2), item.mTotalAbility });
        GameManager.getInstance().IsFreeAll = true;
        Assert.Equal(0, Item(7).mNeedFragment);
    }
}
