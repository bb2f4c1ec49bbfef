/*
 * Throws each hero's weapon at boards and balloons built with the Prefabs helpers and checks what
 * the hit does. Where the effect grows with the hero's level, the level is set first. Each test
 * steps the physics and reads the weapon's state through Knives<T>.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class BulletTests : Prefabs
{
    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void AKnifeSticksInWoodAndGlancesOffMetal(bool metal)
    {
        ActionBoard ab = Put<ActionBoard>(metal ? Metal : Wood, 5, 1);
        // Just behind the board, in the same sweep as the board's hit.
        Balloon behind = Hang(5.38f, 1, ab);
        // Only active balloons can be burst by a hit, as the area-knife test shows.
        behind.SetIsActive();
        Hero(1).Attack();
        Step(0.5f);
        Bullet01 knife = Knives<Bullet01>()[0];
        // On wood the knife stops, is parented to the board and turns kinematic. On metal it also
        // stops flying but stays free and moves back toward the hero, with negative x velocity.
        Assert.False(knife.IsFly);
        Assert.Equal(!metal, knife.transform.parent == ab.transform);
        // Stuck, the board alone moves it.
        Assert.Equal(!metal, knife.mRigidbody.isKinematic);
        Assert.Equal(metal, knife.mRigidbody.velocity.x < 0);
        // In both cases the balloon just behind the board is untouched.
        Assert.False(behind.mIsExplode);
    }

    [Theory]
    [InlineData(1, 1)]
    [InlineData(3, 2)]
    [InlineData(5, 4)]
    public void ASplittingKnifeDividesOnABalloonByLevel(int level, int parts)
    {
        // The hero's level sets the number of parts: 1, 2 or 4 at levels 1, 3 and 5. This shows up
        // as one more Bullet02 than parts.
        CharacterManager.Instance.SetLevel(3, level);
        ActionBoard ab = Put<ActionBoard>(Wood, 10, -5), wall = Put<ActionBoard>(Wood, 8, 1);
        // Its hit spent, the knife sticks in the wall and the balloon behind it is in the same sweep.
        Balloon hit = Hang(3, 1, ab), other = Hang(10, -3, ab), behind = Hang(8.38f, 1, ab);
        hit.SetIsActive();
        Hero(3).Attack();
        Step(0.5f);
        Assert.True(hit.mIsExplode);
        // Only the balloon that was hit bursts.
        Assert.False(other.mIsExplode);
        Assert.Equal(1 + parts, Knives<Bullet02>().Length);
    }

    [Fact]
    public void AnAreaKnifeBurstsTheActiveBalloonsAroundItsHit()
    {
        ActionBoard ab = Put<ActionBoard>(Wood, 10, -5);
        // Hit on the first balloon, the burst reaches the active one 1.2 above. The one 1.2 below
        // is within the same distance but was never activated, and the one 3.5 above is too far
        // away.
        Balloon[] balloons = { Hang(3, 1, ab), Hang(3, 2.2f, ab), Hang(3, -0.2f, ab), Hang(3, 4.5f, ab) };
        balloons[0].SetIsActive();
        balloons[1].SetIsActive();
        balloons[3].SetIsActive();
        Hero(5).Attack();
        Step(0.2f);
        Assert.Equal(new[] { true, true, false, false }, balloons.Select(b => b.mIsExplode));
        // The area knife is deactivated after its burst.
        Assert.False(Knives<Bullet03>()[0].gameObject.activeSelf);
    }

    [Theory]
    [InlineData(1, false, false)]
    [InlineData(3, false, true)]
    [InlineData(5, true, true)]
    public void ASpearBreaksAMetalBoardWithItsBalloonsAndFliesOnPastItsStrength(int level, bool fliesOn, bool breaks)
    {
        // At level 1 the spear sticks in the metal show board. At level 3 it breaks the board and
        // its balloon but stays in it. At level 5 it breaks both and keeps flying past x 10.
        CharacterManager.Instance.SetLevel(4, level);
        ShowBoard sb = Show("SB0002", 5, 1);
        Balloon balloon = Hang(5, 3.5f, null);
        // The balloon belongs to the show board through mShowBoard instead of hanging from a
        // board.
        balloon.mShowBoard = sb;
        Hero(4).Attack();
        Step(0.5f);
        Bullet04 spear = Knives<Bullet04>()[0];
        Assert.Equal(fliesOn, spear.IsFly);
        Assert.Equal(fliesOn, spear.transform.position.x > 10);
        Assert.Equal(!fliesOn, spear.transform.parent == sb.transform);
        Assert.Equal(breaks, !Trunk(sb).activeSelf);
        Assert.Equal(breaks, balloon.mIsExplode);
    }

    [Fact]
    public void ASpearBreaksAMetalBoardOfTheLevelWithItsBalloons()
    {
        // The same break happens to a metal ActionBoard placed in a level scene.
        Scene();
        CharacterManager.Instance.SetLevel(4, 3);
        ActionBoard ab = Put<ActionBoard>(Metal, 5, 1);
        Balloon balloon = Hang(5, 3.5f, ab);
        Hero(4).Attack();
        Step(0.5f);
        Assert.True(balloon.mIsExplode);
        Assert.False(Trunk(ab).activeSelf);
    }

    [Theory]
    [InlineData(1, 10)]
    [InlineData(3, 15)]
    [InlineData(5, 20)]
    public void ABombWearsAWoodBoardByItsOwnersLevel(int level, int damage)
    {
        // The bomb's damage is 10, 15 or 20 at levels 1, 3 and 5, and fragment F0 sits at 0.5 +
        // 0.05 × damage / 60. For example, level 3 gives 0.5 + 0.05 × 15 / 60 = 0.5125.
        CharacterManager.Instance.SetLevel(7, level);
        ActionBoard ab = Put<ActionBoard>(Wood, 5, 1);
        Hero(7).Attack();
        Step(0.5f);
        Assert.Equal(0.5f + 0.05f * damage / 60, ab.gameObject.YHFindGameObjectByName("F0").transform.localPosition.y, 4);
        // The board stays whole and the bomb is spent.
        Assert.True(Trunk(ab).activeSelf);
        Assert.False(Knives<Bullet05>()[0].gameObject.activeSelf);
    }

    [Theory]
    // The throw's third roll (0.17 for seed 2, 0.77 for seed 0) against the 20% of level 1.
    [InlineData(2, 5)]
    [InlineData(0, 4)]
    public void ARecyclableKnifeComesBackToItsOwnerWhenItsBoardBreaks(int seed, int knives)
    {
        ShowBoard sb = Show("SB0001", 5, 1);
        Balloon balloon = Hang(5, 3.5f, null);
        balloon.mShowBoard = sb;
        Character c = Hero(6, 5);
        Random.InitState(seed);
        c.Attack();
        Step(0.5f);
        // The throw leaves 4 knives, with one stuck in the show board. When the balloon's pop
        // breaks the board, a recyclable knife is back within 3 s.
        Assert.Equal(4, c.mKnifeCount);
        Assert.Same(sb.transform, Knives<Bullet01>()[0].transform.parent);
        balloon.ReduceAttachedState();
        Step(3f);
        Assert.Equal(knives, c.mKnifeCount);
    }
}
