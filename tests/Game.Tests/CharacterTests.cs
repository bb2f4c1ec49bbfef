using System;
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
        int ability = index == 1 ? 0 : c.mTotalAbility - 1;
        c.Attack();
        Assert.Equal(1, c.mKnifeCount);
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
        GameManager.getInstance().SetCashCount(1400);
        for (int i = 0; i < 3; i++)
        {
            TalentManager.Instance.Buy(2);
            TalentManager.Instance.Buy(3);
        }
        Character c = Hero(2, 2);
        Random.InitState(seed);
        c.Attack();
        Assert.Equal(freed, Freed);
        Assert.Equal(knives, c.mKnifeCount);
        Assert.Equal(ability, c.mCurrentAbility);
    }

    [Fact]
    public void SpendingTheLastAbilityPointSwapsBackToTheFirstHero()
    {
        CharacterManager.Instance.SetAbilityCurrent(2, 1);
        Character c = Hero(2);
        NoScene("Character.SubAbility", () => c.Attack()); // GameScene.ReplaceCharacter(1), Character.cs:228
        Assert.Equal(0, CharacterManager.Instance.GetAbilityCurrent(2));
    }

    [Fact]
    public void TheHiddenHeroHandsItsKnivesToTheNewOne()
    {
        Character old = Hero(2, 4), c = Hero(1, 0);
        old.transform.position = new Vector3(3, 2, 0);
        c.PasteValues(old);
        old.SetHide(c);
        old.AddRecycleKnife();
        old.ReduceKnife();
        Assert.Equal(5, c.mKnifeCount);
        Assert.Equal(4, old.mKnifeCount);
        Assert.Equal(new Vector3(3, 2, 0), c.transform.position);
        Assert.Same(c.transform, old.transform.parent);
    }

    [Theory]
    [InlineData(0f, 2)]
    [InlineData(3f, 1)]
    public void TheSecondBlankLandingEndsTheRunInSlowTime(float throwHeight, int landings)
    {
        JumpBoard jb = Put<JumpBoard>(Jump, 0, 0);
        jb.HighestPoint = 4;
        Character c = Hero(1, 1);
        Land(c, jb);
        c.transform.position = new Vector3(0, throwHeight, 0);
        c.Attack();
        for (int i = 1; i < landings; i++)
        {
            Land(c, jb);
            Assert.True(c.mRigidbody.velocity.y > 0);
        }
        Assert.False(GameManager.getInstance().IsDie);
        NoScene("GameManager.GameDie", Contact(c, jb));
        Assert.True(GameManager.getInstance().IsDie);
        Step(0.35f);
        Assert.Equal(0.2f, Time.timeScale, 3);
    }

    [Fact]
    public void ClearingTheFinalBoardFliesOnAndTheNextLandingFinishesTheRun()
    {
        JumpBoard final = Put<JumpBoard>(Jump, 0, 0), rostrum = Put<JumpBoard>(Jump, 10, 0);
        final.mType = JumpBoard.JType.final;
        final.NextBoard = rostrum;
        rostrum.mType = JumpBoard.JType.rostrum;
        Character c = Hero(1, 3);
        Land(c, final);
        c.ClearOneBarrier();
        NoScene("GameManager.PlayCameraEffect", Contact(c, final));
        Assert.True(c.mWinShow);
        Assert.Equal(2, c.mJumpBoardIndex);
        NoScene("GameManager.GameFinish", Contact(c, rostrum));
        Assert.True(GameManager.getInstance().IsFinish);
        Assert.False(GameManager.getInstance().IsDie);
    }
}
