/*
 * Builds boards, balloons, jump boards and heroes with the Prefabs helpers, runs the physics in
 * steps, and checks how boards break, wait for the boards that name them, hold their motion,
 * launch the hero and take a level's theme. Balloons are mostly popped directly with
 * ReduceAttachedState, so each test fixes the order of pops.
 */
using UnityEngine;
using Random = UnityEngine.Random;
using Xunit;

public class BoardTests : Prefabs
{
    [Fact]
    public void ABoardExplodesWithItsLastCountedBalloonNotBeforeAndItsKnivesComeBack()
    {
        Scene();
        ActionBoard ab = Put<ActionBoard>(Wood, 5, 1);
        // Four balloons hang from the wood board: two plain ones, a coin and a key.
        Balloon first = Hang(4, 3, ab), last = Hang(5, 3, ab), coin = Hang(6, 3, ab, Balloon.bTag.coin), key = Hang(7, 3, ab, Balloon.bTag.key);
        Character c = Hero(6, 5);
        Step(0.1f);
        // Seed 2 gives the same rolls as in the recyclable-knife test, where the knife comes back.
        Random.InitState(2);
        c.Attack();
        Step(0.5f);
        Assert.Same(ab.transform, Knives<Bullet01>()[0].transform.parent);
        Transform fragments = ab.gameObject.YHFindGameObjectByName("Fragments").transform;
        // The key does not count toward the board. After the first balloon and the key, the trunk
        // still stands; only the last plain balloon breaks it, and the coin bursts along with it.
        first.ReduceAttachedState();
        key.ReduceAttachedState();
        Assert.True(Trunk(ab).activeSelf);
        last.ReduceAttachedState();
        Assert.False(Trunk(ab).activeSelf);
        Assert.True(coin.mIsExplode);
        // On breaking, the fragments move from the board to the map and fly apart, and after 3.1 s
        // in all none are left.
        Assert.Same(Map, fragments.parent);
        Vector3 f0 = fragments.GetChild(0).position;
        Step(0.5f);
        Assert.NotEqual(f0, fragments.GetChild(0).position);
        Step(2.6f);
        Assert.Equal(0, fragments.childCount);
        // The knife stuck in the board is returned, so the hero is back to 5 knives.
        Assert.Empty(Knives<Bullet01>());
        Assert.Equal(5, c.mKnifeCount);
    }

    [Fact]
    public void ABoardNamedAsSuccessionWaitsForTheBoardsThatNameIt()
    {
        ActionBoard first = Put<ActionBoard>(Wood, 5, 1), next = Put<ActionBoard>(Wood, 8, 1);
        // first names next as its succession board. Popping next's only balloon therefore bursts
        // the balloon but leaves next standing while first is still whole.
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
        // Left alone, this board would rise 3 units over 1 s.
        ad.mMove = true;
        ad.mMoveStartPosition = new Vector3(10, 0, 0);
        ad.mMoveEndPosition = new Vector3(10, 3, 0);
        ad.mMoveTime1 = ad.mMoveTime2 = 1;
        Balloon trigger = Hang(4, 3, holder);
        Hang(6, 3, holder);
        trigger.mSuccessionBoards.Add(moving);
        // Held by the trigger balloon, the board has not moved after a full second. Once the
        // balloon pops, the board moves and is above 0.5 after half a second.
        Step(1f);
        Assert.Equal(0f, moving.transform.localPosition.y);
        trigger.ReduceAttachedState();
        Step(0.5f);
        Assert.True(moving.transform.localPosition.y > 0.5f);
    }

    [Fact]
    public void AClearedJumpBoardSendsTheHeroFlyingToTheNextAndAKnifeItemOnTheWayAddsOneKnife()
    {
        GameScene gs = Scene();
        JumpBoard jb = Put<JumpBoard>(Jump, 0, 0), next = Put<JumpBoard>(Jump, 10, 0);
        jb.NextBoard = next;
        jb.JumpPoint = 3;
        ActionBoard metal = Put<ActionBoard>(Metal, 5, 1);
        // The balloons are tied to the jump board, and the last one stays inactive until the hero
        // first lands on it.
        Balloon first = Hang(4, 3, metal, jb: jb), last = Hang(5, 3, metal, jb: jb), coin = Hang(6, 3, metal, Balloon.bTag.coin, jb);
        WorldItem item = Put<WorldItem>(Item, 7, 4);
        Character c = Player;
        c.transform.position = jb.transform.position;
        Step(0.1f);
        Assert.False(last.GetIsActive());
        Land(c, jb);
        Assert.True(last.GetIsActive());
        first.ReduceAttachedState();
        coin.ReduceAttachedState();
        // With a balloon still up, the landing bounces the hero upward instead of launching it.
        Land(c, jb);
        Assert.True(c.mRigidbody.velocity.y > 0);
        last.ReduceAttachedState();
        // The metal board stays whole after all its balloons are popped.
        Assert.True(Trunk(metal).activeSelf);
        // Once the balloons are cleared, the next landing moves the jump-board index to 2. The
        // hero then flies to the next board at x 10 within 1.1 s and picks up the item at (7, 4)
        // on the way.
        Land(c, jb);
        Assert.Equal(2, c.mJumpBoardIndex);
        Step(1.1f);
        Assert.Equal(10f, c.transform.localPosition.x, 3);
        Assert.False(item.gameObject.activeSelf);
        // The knife count and the knife layer's child count both read 21.
        Assert.Equal(21, c.mKnifeCount);
        Assert.Equal(21, gs.ccKnifeLayerTransform.childCount);
    }

    [Theory]
    [InlineData(2, "theme01")]
    public void AThemedLevelSwapsTheTrunksOfBoardsAndBalloons(int level, string theme)
    {
        // Level 2 uses theme01: each piece's plain object is swapped for one with the _theme01
        // suffix, and a burst leaves Burst_theme01 in the level.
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
