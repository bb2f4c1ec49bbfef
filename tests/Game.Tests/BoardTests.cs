using UnityEngine;
using Xunit;

public class BoardTests : Prefabs
{
    [Fact]
    public void ABoardExplodesWithItsLastCountedBalloonNotBefore()
    {
        ActionBoard ab = Put<ActionBoard>(Wood, 5, 1);
        Balloon first = Hang(4, 3, ab), last = Hang(5, 3, ab), coin = Hang(6, 3, ab, Balloon.bTag.coin), key = Hang(7, 3, ab, Balloon.bTag.key);
        Step(0.1f);
        first.ReduceAttachedState();
        key.ReduceAttachedState();
        Assert.True(Trunk(ab).activeSelf);
        NoScene("GameManager.GetMapLevelNode", last.ReduceAttachedState);
        Assert.False(Trunk(ab).activeSelf);
        Assert.True(coin.mIsExplode);
    }

    [Fact]
    public void ABoardNamedAsSuccessionWaitsForTheBoardsThatNameIt()
    {
        ActionBoard first = Put<ActionBoard>(Wood, 5, 1), next = Put<ActionBoard>(Wood, 8, 1);
        first.mSuccessionExplodeBoard = next;
        Hang(5, 3, first);
        Balloon b = Hang(8, 3, next);
        Step(0.1f);
        b.ReduceAttachedState();
        Assert.True(b.mIsExplode);
        Assert.True(Trunk(next).activeSelf);
    }

    [Fact]
    public void ATriggerBalloonHoldsABoardsMotionUntilItPops()
    {
        ActionBoard moving = Put<ActionBoard>(Wood, 10, 0), holder = Put<ActionBoard>(Wood, 5, 1);
        ActionData ad = moving.GetComponent<ActionData>();
        ad.mMove = true;
        ad.mMoveStartPosition = new Vector3(10, 0, 0);
        ad.mMoveEndPosition = new Vector3(10, 3, 0);
        ad.mMoveTime1 = ad.mMoveTime2 = 1;
        Balloon trigger = Hang(4, 3, holder);
        Hang(6, 3, holder);
        trigger.mSuccessionBoards.Add(moving);
        Step(1f);
        Assert.Equal(0f, moving.transform.localPosition.y);
        trigger.ReduceAttachedState();
        Step(0.5f);
        Assert.True(moving.transform.localPosition.y > 0.5f);
    }

    [Fact]
    public void AJumpBoardClearsItsBarrierWhenItsBalloonsAreGone()
    {
        JumpBoard jb = Put<JumpBoard>(Jump, 0, 0);
        ActionBoard metal = Put<ActionBoard>(Metal, 5, 1);
        Balloon first = Hang(4, 3, metal, jb: jb), last = Hang(5, 3, metal, jb: jb), coin = Hang(6, 3, metal, Balloon.bTag.coin, jb);
        Step(0.1f);
        Assert.False(last.GetIsActive());
        Land(Hero(1), jb);
        Assert.True(last.GetIsActive());
        first.ReduceAttachedState();
        coin.ReduceAttachedState();
        NoScene("JumpBoard.ReduceAttachOneBalloon", last.ReduceAttachedState);
        Assert.True(Trunk(metal).activeSelf);
    }

    [Fact]
    public void AKnifeItemAddsOneKnifeOnce()
    {
        WorldItem item = Put<WorldItem>(Item, 3, 3);
        Character c = Hero(1, 2);
        Step(0.1f);
        item.Got(c);
        item.Got(c);
        Assert.Equal(3, c.mKnifeCount);
        Assert.False(item.gameObject.activeSelf);
    }

    [Theory]
    [InlineData(2, "theme01")]
    [InlineData(3, "theme02")]
    public void AThemedLevelSwapsTheTrunksOfBoardsAndBalloons(int level, string theme)
    {
        GameManager.getInstance().SetLevelIndex(level);
        ActionBoard ab = Put<ActionBoard>(Wood, 5, 1);
        Balloon b = Hang(5, 3, ab);
        JumpBoard jb = Put<JumpBoard>(Jump, 0, 0);
        Step(0.1f);
        Assert.Null(ab.gameObject.YHFindGameObjectByName("Fragments"));
        Assert.NotNull(ab.gameObject.YHFindGameObjectByName("Fragments_" + theme));
        Assert.Null(Trunk(jb));
        Assert.NotNull(jb.gameObject.YHFindGameObjectByName("JumpBoard_" + theme));
        Assert.False(Trunk(b).activeSelf);
        Assert.NotNull(b.gameObject.YHFindGameObjectByName("Balloon_" + theme));
        b.Explode(true);
        Assert.NotNull(Level.YHFindGameObjectByName("Burst_" + theme));
    }
}
