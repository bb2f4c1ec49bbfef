using System;
using System.Linq;
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Base of the play tests: heroes, knives, boards, balloons and items as small prefabs under the
/// Resources paths that the tables and levels name, the level node they are put under and, where a
/// case needs it, the game screen around them.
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
            Node("Piece", On(Node("Trunk", p, typeof(BoxCollider), typeof(DOTweenAnimation)), "Balloon"));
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
            p.AddComponent<BoxCollider>();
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

    protected static void Land(Character c, Component board) => c.gameObject.SendMessage("OnCollisionEnter", new Collision(board.gameObject));

    /// <summary>
    /// The game screen on the saved level, with the UI prefabs and effects its paths read. The
    /// hand-built level moves under its LevelNode, 50 units behind the level file's boards.
    /// </summary>
    protected GameScene Scene()
    {
        Prefab("UI/Prefabs/GameScene/Knife", p => p.AddComponent<Image>());
        Ui("UI/Prefabs/CharacterScene/CharacterIntroTip", "BG1", "Text1", "BG2", "Text2");
        Ui("UI/Prefabs/GameScene/FinishLayer", "CashLabel", "AdsCashLabel", "ClaimBtn", "AdsBtn");
        Ui("UI/Prefabs/GameScene/DieLayer", "KnifeLabel", "RebornBtn", "RestartBtn");
        Prefab("Effect/Particle_dust", p => p.AddComponent<ParticleSystem>());
        Prefab("Entities/Cash/Cash", p => { p.AddComponent<Rigidbody>(); p.AddComponent<BoxCollider>(); });
        GameScene gs = Scenes.Build<GameScene>();
        Level.transform.SetParent(Map, false);
        Level.transform.localPosition = new Vector3(0, 0, 50);
        return gs;
    }

    protected static Transform Map => GameManager.getInstance().GetMapLevelNode();

    /// <summary>The scene's hero in play: the last one put on the LevelNode.</summary>
    protected static Character Player => Map.Cast<Transform>().Select(t => t.GetComponent<Character>()).Last(c => c);

    /// <summary>The newest pop-up of that kind under the layer.</summary>
    protected static T Layer<T>(Transform layer) where T : PopupPanel => layer.gameObject.GetComponentsInChildren<T>().LastOrDefault();
}
