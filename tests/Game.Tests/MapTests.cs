/*
 * Builds maps from shipped level files and checks the boards, balloons and items they create,
 * their links and movement, the hero's knife items, the follow camera and scene loading. Build
 * registers each prefab a level file names, with the child nodes its entity looks for, then
 * serializes a level into a GameWorldMap under an editor scene node. Entry and Chain read the
 * result back by child index.
 */
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class MapTests : GameTest
{
    GameWorldMap mMap;

    /// <summary>
    /// Reads the component of the LevelNode child at that index; the tests rely on the fixed order
    /// the build gives the children.
    /// </summary>
    T Entry<T>(int entry) where T : Component => mMap.LevelNode.transform.GetChild(entry).GetComponent<T>();

    List<JumpBoard> Chain()
    {
        var chain = new List<JumpBoard>();
        // Follows NextBoard from the first child until a board has none; Unity's bool conversion
        // ends the loop on null.
        for (JumpBoard b = Entry<JumpBoard>(0); b; b = b.NextBoard)
        {
            chain.Add(b);
        }
        return chain;
    }

    static void Near(Vector3 expected, Vector3 actual, float tolerance = 0.01f) =>
        Assert.True(Vector3.Distance(expected, actual) < tolerance, expected + " != " + actual);

    /// <summary>The editor scene's map (the node a scene holds) built from a shipped level, with the prefabs the level files name.</summary>
    void Build(string level = "Lv002")
    {
        Prefab("Entities/JumpBoard/JumpBoard01", p => Node("Trunk", p));
        foreach (string board in new[] { "ActionBoard01", "ActionBoard02", "MetalBoard01" })
        {
            Prefab("Entities/ActionBoards/" + board, p => { Node("Trunk", p); Node("Fragments", p); });
        }
        Prefab("Entities/Balloons/Balloon01", p => Node("Trunk", p, typeof(DOTweenAnimation)));
        Prefab("Entities/WorldItems/ItemKnifeGame", p => { Node("ItemKnife02", p); Node("ItemKnife03", p); });
        GameObject scene = Node("EditorScene", null, typeof(EditorScene));
        mMap = Node("MapRoot", scene, typeof(GameWorldMap)).GetComponent<GameWorldMap>();
        mMap.Serialize(LevelTemplate.Tem(level), CharacterTemplate.Tem("C0002"));
    }

    [Fact]
    public void LevelFileBuildsItsBoardsBalloonsAndItemsWithTheirLinks()
    {
        Build();

        Assert.Same(mMap.transform, mMap.LevelNode.transform.parent);
        Assert.Equal(17, mMap.LevelNode.transform.childCount);
        List<JumpBoard> chain = Chain();
        Assert.Equal(new[] { Entry<JumpBoard>(0), Entry<JumpBoard>(5), Entry<JumpBoard>(11), Entry<JumpBoard>(16) }, chain);
        Assert.Equal(new[] { JumpBoard.JType.normal, JumpBoard.JType.normal, JumpBoard.JType.final, JumpBoard.JType.rostrum }, chain.Select(b => b.mType));
        Assert.Equal(new[] { 5f, 3f, 1.5f }, new[] { chain[2].HighestPoint, chain[2].JumpPoint, chain[2].JumpTime });

        // The balloon at 13 holds action board 12 on jump board 11 and releases board 14 as its
        // succession.
        Balloon balloon = Entry<Balloon>(13);
        Assert.Same(Entry<ActionBoard>(12), balloon.mActionBoard);
        Assert.Same(Entry<JumpBoard>(11), balloon.mJumpBoard);
        Assert.Equal(new[] { Entry<ActionBoard>(14) }, balloon.mSuccessionBoards);
        Assert.Same(Entry<ActionBoard>(8), Entry<ActionBoard>(6).mSuccessionExplodeBoard);
        Assert.Equal(ActionBoard.AType.metal, Entry<ActionBoard>(3).mType);

        ActionData motion = Entry<ActionData>(14);
        Assert.True(motion.mMove && motion.mMoveIsLoop && !motion.mMultiMove);
        // Board 14 loops between its placed position (39, 3.5) and this end point.
        Assert.Equal(new Vector3(39, 1.5f, 0), motion.mMoveEndPosition);
        Assert.Equal(Ease.OutSine, motion.mMoveEase1);
        Assert.Equal(0.3f, motion.mMoveDelay2);
        Assert.Equal(new Vector3(39, 3.5f, 0), Entry<ActionBoard>(14).transform.localPosition);
        Assert.Equal(WorldItem.iTag.knife, Entry<WorldItem>(10).mTag);
    }

    [Theory]
    [InlineData(1)]
    [InlineData(2)]
    [InlineData(3)]
    public void EveryShippedLevelRunsInItsThemeAndLeadsThroughOneFinalBoardToARostrum(int level)
    {
        GameManager.getInstance().SetLevelIndex(level);
        Build(GameManager.getInstance().GetCurrentLevelTemplate().key);
        // Three seconds of frames run every entity's script, and any error logged in that time
        // fails the case in Dispose.
        Step(3f);

        var types = Chain().Select(b => b.mType);
        Assert.Equal(JumpBoard.JType.rostrum, types.Last());
        Assert.Single(types, JumpBoard.JType.final);
        Assert.All(mMap.LevelNode.GetComponentsInChildren<Balloon>(), b => Assert.True(b.mActionBoard && b.mJumpBoard));
    }

    [Fact]
    public void KnifeItemsShowTheHerosKnifeAndSwitchWithTheHero()
    {
        Build();
        Step(0.1f);

        WorldItem[] items = { Entry<WorldItem>(4), Entry<WorldItem>(10) };
        string Shown(WorldItem w) => string.Join(",", w.transform.Cast<Transform>().Where(t => t.gameObject.activeSelf).Select(t => t.name));
        // With hero C0002, both knife items show only ItemKnife02. Replacing the hero with C0003
        // makes them show only ItemKnife03.
        Assert.All(items, w => Assert.Equal("ItemKnife02", Shown(w)));

        mMap.ReplaceCharacter(CharacterTemplate.Tem("C0003"));
        Assert.All(items, w => Assert.Equal("ItemKnife03", Shown(w)));
    }

    [Fact]
    public void MoveBoardGoesToItsEndAndBackWhileABoardHeldByATriggerBalloonWaits()
    {
        Build();

        // At 1.4 s board 3 is at the top of its run, 3.5 above its start (5, 1), and by 2.8 s it
        // is back. Board 14 has not moved, because its balloon has not released it.
        Step(1.4f);
        Near(new Vector3(5, 4.5f, 0), Entry<ActionBoard>(3).transform.localPosition);
        Step(1.4f);
        Near(new Vector3(5, 1, 0), Entry<ActionBoard>(3).transform.localPosition);
        Near(new Vector3(39, 3.5f, 0), Entry<ActionBoard>(14).transform.localPosition);
    }

    [Fact]
    public void FollowCameraSnapsToItsTargetCarriesTheOffsetOverTimeAndCatchesUpHeight()
    {
        GameObject hero = Node("Hero");
        hero.transform.position = new Vector3(1, 1, 0);
        FollowCamera cam = Node("CameraRoot", null, typeof(FollowCamera)).GetComponent<FollowCamera>();
        cam.mOffset = new Vector3(0, 2, -10);

        // The snap puts the camera at target plus offset: (1, 1, 0) + (0, 2, -10) = (1, 3, -10).
        cam.SetAndInitTarget(hero.transform);
        Assert.Equal(new Vector3(1, 3, -10), cam.transform.position);

        // The move shifts x by 6 over 1 s, so x is near 4 at half time and 7 after. The y value
        // keeps the offset height.
        cam.ChangePosition(new Vector3(6, 0, 0), 1f);
        Step(0.5f);
        Near(new Vector3(4, 3, -10), cam.transform.position, 0.15f);
        Step(0.6f);
        Near(new Vector3(7, 3, -10), cam.transform.position);

        GameObject next = Node("Next");
        next.transform.position = new Vector3(9, 4, 0);
        // A higher target is chased only in height: y climbs from 3 toward 4 + 2 = 6 over time
        // while x stays at 7.
        cam.SetTarget(next.transform);
        Step(1f / 60f);
        Assert.InRange(cam.transform.position.y, 3.01f, 5f);
        Step(2f);
        Near(new Vector3(7, 6, -10), cam.transform.position);
    }

    [Fact]
    public void GotoSceneShowsTheLoadingSceneFirstThenTheTarget()
    {
        LoadingScene.GotoScene("CharacterScene");
        Assert.Equal("CharacterScene", SceneManager.GetActiveScene().name);

        // With a loading scene named, LoadingScene shows first, and the target loads once a
        // LoadingScene component has run a frame. Without one, the target opens directly.
        LoadingScene.GotoScene("GameScene", "LoadingScene");
        Assert.Equal("LoadingScene", SceneManager.GetActiveScene().name);
        Node("LoadingScene", null, typeof(LoadingScene));
        Step(0.05f);
        Assert.Equal("GameScene", SceneManager.GetActiveScene().name);
    }
}
