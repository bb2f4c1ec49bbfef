using System;
using System.Reflection;
using DG.Tweening;
using UnityEngine;
using Xunit;

/// <summary>
/// Base of the play tests: heroes, knives, boards, balloons and items as small prefabs under the
/// Resources paths that the tables and levels name, and the level node they are put under.
/// </summary>
public abstract class Prefabs : GameTest
{
    protected const string Wood = "Entities/ActionBoards/ActionBoard01", Metal = "Entities/ActionBoards/MetalBoard01",
        Jump = "Entities/JumpBoard/JumpBoard01", Item = "Entities/WorldItems/ItemKnife";
    protected readonly GameObject Level;
    /// <summary>What the hero's free-throw and free-ability callbacks reported.</summary>
    protected string Freed = "";

    protected Prefabs()
    {
        Level = Node("LevelNode");
        foreach (CharacterTemplate t in CharacterTemplate.Dic().Values)
        {
            Prefab(t.PrefabsName, p =>
            {
                p.AddComponent<Rigidbody>();
                p.AddComponent<BoxCollider>();
                Node("FirePos", p).transform.localPosition = new Vector3(0.5f, 1, 0);
                Node(t.TrunkName, p, typeof(Animator));
            });
        }
        foreach (BulletTemplate t in BulletTemplate.Dic().Values)
        {
            Prefab(t.PrefabsName, p =>
            {
                p.AddComponent<Rigidbody>().useGravity = false;
                p.AddComponent<BoxCollider>().size = Vector3.one * 0.2f;
                Node("Trunk", p);
            });
        }
        Prefab(Wood, p => Board(p, typeof(ActionBoard), typeof(ActionData)));
        Prefab("Entities/ActionBoards/ActionBoard02", p => Board(p, typeof(ActionBoard), typeof(ActionData)));
        Prefab(Metal, p => Board(p, typeof(ActionBoard), typeof(ActionData)).GetComponent<ActionBoard>().mType = ActionBoard.AType.metal);
        foreach (ShowBoardTemplate t in ShowBoardTemplate.Dic().Values)
        {
            Prefab(t.PrefabsName, p => Board(Node(t.BodyName, p), typeof(ShowBoard)).GetComponent<ShowBoard>().mType =
                t.PrefabsName.EndsWith("Metal") ? ShowBoard.AType.metal : ShowBoard.AType.wood);
        }
        Prefab("Entities/Balloons/Balloon01", p =>
        {
            p.AddComponent<Balloon>();
            Node("Piece", On(Node("Trunk", p, typeof(SphereCollider), typeof(DOTweenAnimation)), "Balloon"));
        });
        Prefab(Jump, p =>
        {
            On(p, "JumpBoard").AddComponent<JumpBoard>();
            p.AddComponent<BoxCollider>();
            Node("Trunk", p, typeof(Animator));
        });
        Prefab(Item, p =>
        {
            On(p, "WorldItem").AddComponent<WorldItem>();
            p.AddComponent<SphereCollider>();
            Node("Trunk01", p);
        });
        Prefab("Entities/WorldItems/ItemKnifeGame", p =>
        {
            foreach (BulletTemplate t in BulletTemplate.Dic().Values)
            {
                Node(t.ItemTrunk, p);
            }
        });
    }

    static GameObject On(GameObject go, string layer)
    {
        go.layer = LayerMask.NameToLayer(layer);
        return go;
    }

    /// <summary>A board: its script, a 0.3 x 2 trunk on the ActionBoard layer and two fragments.</summary>
    static GameObject Board(GameObject p, params Type[] scripts)
    {
        foreach (Type t in scripts)
        {
            p.AddComponent(t);
        }
        On(Node("Trunk", p, typeof(BoxCollider)), "ActionBoard").GetComponent<BoxCollider>().size = new Vector3(0.3f, 2, 1);
        GameObject f = Node("Fragments", p);
        Node("F0", f).transform.localPosition = new Vector3(0, 0.5f, 0);
        Node("F1", f).transform.localPosition = new Vector3(0, -0.5f, 0);
        return p;
    }

    /// <summary>The hero of that index from its table row, wired as GameScene wires it.</summary>
    protected Character Hero(int index, int knives = 5)
    {
        Character c = CharacterUtilsHelper.Create(CharacterTemplate.Tem(string.Format("C{0:D4}", index)), Level.transform,
            Node("FollowCamera", null, typeof(FollowCamera)).GetComponent<FollowCamera>(), false);
        c.mKnifeCount = knives;
        c.RefreshKnifeCallback = n => { };
        c.RefreshAbilityCallback = b => { };
        c.FreeThrowCallback = () => Freed += "throw";
        c.FreeAbilityCallback = () => Freed += "ability";
        return c;
    }

    protected T Put<T>(string path, float x, float y) where T : Component
    {
        GameObject go = YHUtils.Instantiate(path, Level.transform);
        go.transform.localPosition = new Vector3(x, y, 0);
        return go.GetComponent<T>();
    }

    protected Balloon Hang(float x, float y, ActionBoard board, Balloon.bTag tag = Balloon.bTag.balloon, JumpBoard jb = null)
    {
        Balloon b = Put<Balloon>("Entities/Balloons/Balloon01", x, y);
        b.mTag = tag;
        b.mActionBoard = board;
        b.mJumpBoard = jb;
        return b;
    }

    protected ShowBoard Show(string key, float x, float y)
    {
        ShowBoard sb = ShowBoard.Create(Level.transform, ShowBoardTemplate.Tem(key));
        sb.transform.parent.localPosition = new Vector3(x, y, 0);
        return sb;
    }

    protected T[] Knives<T>() where T : Bullet => Level.GetComponentsInChildren<T>(true);

    protected static GameObject Trunk(Component c) => c.gameObject.YHFindGameObjectByName("Trunk");

    protected static void Land(Character c, Component board) => c.SendMessage("OnCollisionEnter", new Collision(board.gameObject));

    /// <summary>A landing called straight, so that an exception reaches the test instead of the engine's log.</summary>
    protected static Action Contact(Character c, Component board) => () => typeof(Character)
        .GetMethod("OnCollisionEnter", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(c, new object[] { new Collision(board.gameObject) });

    /// <summary>
    /// A call that reaches the GameScene, which can't be built here: it must stop with a
    /// NullReferenceException thrown in the named method.
    /// </summary>
    protected static void NoScene(string method, Action call)
    {
        Exception e = Assert.ThrowsAny<Exception>(call);
        e = (e as TargetInvocationException)?.InnerException ?? e;
        Assert.IsType<NullReferenceException>(e);
        Assert.Contains(" " + method + "(", e.StackTrace.Split('\n')[0]);
    }
}
