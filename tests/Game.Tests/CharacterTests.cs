/*
 * Drives heroes through throws, ability spending, a hero swap, blank landings and the finish run,
 * checking knives, ability points, time scale and the popups that follow. Each case builds its
 * heroes, boards and scene through the inherited helpers and advances frames with Step, so delayed
 * effects can be checked at set times.
 */
using System;
using System.Linq;
using UnityEngine;
using Random = UnityEngine.Random;
using Xunit;

public class CharacterTests : Prefabs
{
    [Theory]
    [InlineData(1, typeof(Bullet01), 1)]
    [InlineData(2, typeof(Bullet01), 3)]
    [InlineData(3, typeof(Bullet02), 1)]
    [InlineData(4, typeof(Bullet04), 1)]
    [InlineData(5, typeof(Bullet03), 1)]
    [InlineData(6, typeof(Bullet01), 1)]
    [InlineData(7, typeof(Bullet05), 1)]
    public void AThrowSpendsAKnifeAndAnAbilityPointOfHeroesOtherThanTheFirst(int index, Type knife, int knives)
    {
        Character c = Hero(index, 2);
        // The first hero has no ability, so it expects 0. Any other hero expects exactly one point
        // spent.
        int ability = index == 1 ? 0 : c.mTotalAbility - 1;
        c.Attack();
        Assert.Equal(1, c.mKnifeCount);
        // With no knives the second Attack throws nothing. The checks below still expect one point
        // spent and only the first throw's bullets; hero 2 fires three per throw.
        c.mKnifeCount = 0;
        c.Attack();
        Assert.Equal(ability, c.mCurrentAbility);
        Assert.Equal(ability, CharacterManager.Instance.GetAbilityCurrent(index));
        Assert.Equal(knives, Knives<Bullet>().Length);
        Assert.All(Knives<Bullet>(), b => Assert.IsType(knife, b));
    }

    [Theory]
    // Talent levels 3 free at 0.15: seed 14 rolls 0.04 then 0.93, seed 1 rolls 0.25 then 0.11.
    [InlineData(14, "throw", 2, 19)]
    [InlineData(1, "ability", 1, 20)]
    public void TalentRollsMakeTheKnifeOrTheAbilityPointFree(int seed, string freed, int knives, int ability)
    {
        // 1400 cash covers three levels each of talents 2 and 3, which give the free-throw and
        // free-ability chances.
        GameManager.getInstance().SetCashCount(1400);
        for (int i = 0; i < 3; i++)
        {
            TalentManager.Instance.Buy(2);
            TalentManager.Instance.Buy(3);
        }
        Character c = Hero(2, 2);
        // Seeding after the hero is built fixes the rolls made inside Attack. Seed 14 frees the
        // knife, so 2 knives are kept and ability goes from 20 to 19. Seed 1 spends the knife but
        // frees the point, leaving 1 knife and ability 20.
        Random.InitState(seed);
        c.Attack();
        Assert.Equal(freed, Freed);
        Assert.Equal(knives, c.mKnifeCount);
        Assert.Equal(ability, c.mCurrentAbility);
    }

    [Fact]
    public void SpendingTheLastAbilityPointSwapsBackToTheFirstHeroWhoGetsTheKnives()
    {
        CharacterManager.Instance.SetUsed(2);
        CharacterManager.Instance.SetAbilityCurrent(2, 1);
        GameScene gs = Scene();
        Character old = Player;
        // This throw spends the last point, so the first hero takes over and keeps the knives: 19
        // after the throw.
        old.Attack();
        Character c = Player;
        Assert.IsType<Character01>(c);
        Assert.Equal(1, CharacterManager.Instance.GetUsed());
        Assert.Equal(0, CharacterManager.Instance.GetAbilityCurrent(2));
        Assert.Equal(19, c.mKnifeCount);
        Assert.Same(c.transform, old.transform.parent);
        // The old hero now hangs under the new one. This recycle and reduce raise the new hero to
        // 20 while the old hero stays at 19.
        old.AddRecycleKnife();
        old.ReduceKnife();
        Assert.Equal(20, c.mKnifeCount);
        Assert.Equal(19, old.mKnifeCount);
        Assert.Equal(20, gs.ccKnifeLayerTransform.childCount);
    }

    [Theory]
    [InlineData(0f, 2)]
    [InlineData(3f, 1)]
    public void TheSecondBlankLandingEndsTheRunInSlowTimeAndTheDieLayerComesOnUnscaledTime(float throwHeight, int landings)
    {
        GameScene gs = Scene();
        JumpBoard jb = Put<JumpBoard>(Jump, 0, 0);
        jb.HighestPoint = 4;
        Character c = Hero(1, 1);
        Land(c, jb);
        // Thrown from height 3, the hero ends on its next landing. Thrown from the board, it first
        // bounces once.
        c.transform.localPosition = new Vector3(0, throwHeight, 0);
        c.Attack();
        for (int i = 1; i < landings; i++)
        {
            Land(c, jb);
            Assert.True(c.mRigidbody.velocity.y > 0);
        }
        Assert.False(GameManager.getInstance().IsDie);
        Land(c, jb);
        Assert.True(GameManager.getInstance().IsDie);
        // At 0.35 s the scale has eased to 0.2 but the die layer is not up yet; it comes within a
        // further 0.7 s.
        Step(0.35f);
        Assert.Equal(0.2f, Time.timeScale, 3);
        Assert.Null(Layer<DieLayer>(gs.ccPopLayerTransform));
        Step(0.7f);
        Assert.NotNull(Layer<DieLayer>(gs.ccPopLayerTransform));
    }

    [Fact]
    public void ClearingTheFinalBoardFliesOnAndTheNextLandingFinishesWithCashForEachKnife()
    {
        GameScene gs = Scene();
        JumpBoard final = Put<JumpBoard>(Jump, 0, 0), rostrum = Put<JumpBoard>(Jump, 10, 0);
        final.mType = JumpBoard.JType.final;
        final.NextBoard = rostrum;
        rostrum.mType = JumpBoard.JType.rostrum;
        Character c = Hero(1, 3);
        Land(c, final);
        c.ClearOneBarrier();
        Land(c, final);
        Assert.True(c.mWinShow);
        Assert.Equal(2, c.mJumpBoardIndex);
        Step(1.1f);
        Assert.Equal(10f, c.transform.localPosition.x, 3);
        Land(c, rostrum);
        Assert.True(GameManager.getInstance().IsFinish);
        Step(1f);
        Assert.Equal(0, c.mKnifeCount);
        Assert.Equal(3, Knives<Bullet01>().Length);
        // Hero 1's 3 knives are all thrown at the finish, and each leaves three Cash objects.
        Assert.Equal(9, Level.transform.Cast<Transform>().Count(t => t.name == "Cash"));
        Step(2.6f);
        Assert.Null(Layer<FinishLayer>(gs.ccPopLayerTransform));
        Step(0.2f);
        Assert.Equal("65", Layer<FinishLayer>(gs.ccPopLayerTransform).ccCashLabel_Text.text);
    }
}
