using System;
using System.Collections;
using System.Collections.Generic;
using LitJson;
using UnityEngine;

/// <summary>
/// The level map on MapRoot. Serialize builds a level from its file Resources/Levels/JsonName: a
/// JSON array of entries, each a prefab with its local position, rotation (euler) and scale, and the
/// settings of the component it carries. Links between entries are array indexes, e.g.
/// {"prefab": "Entities/Balloons/Balloon01", "position": [7, 4, 0], "rotation": [0, 0, 0],
///  "scale": [1, 1, 1], "Balloon": {"mTag": "balloon", "mActionBoard": 1, "mJumpBoard": 0}}.
/// Component keys: "JumpBoard" {mType, HighestPoint, JumpPoint, JumpTime, NextBoard},
/// "ActionBoard" {mType, mSuccessionExplodeBoard, ActionData: {any ActionData field}},
/// "Balloon" {mTag, mActionBoard, mJumpBoard, mSuccessionBoards: [..]}, "WorldItem" {mTag}.
/// Links and ActionData fields may be left out.
/// </summary>
public class GameWorldMap : MonoBehaviour
{
    /// <summary>
    /// Made by Serialize under this object; the level's objects and the hero live under it.
    /// </summary>
    public GameObject LevelNode;

    CharacterTemplate mCharacterTemplate;
    List<WorldItem> mKnifeItems = new List<WorldItem>();

    public void Serialize(LevelTemplate lt, CharacterTemplate ct)
    {
        mCharacterTemplate = ct;
        LevelNode = new GameObject("LevelNode");
        LevelNode.transform.parent = transform;
        LevelNode.transform.localPosition = Vector3.zero;

        JsonData entries = JsonMapper.ToObject(Resources.Load<TextAsset>("Levels/" + lt.JsonName).text);
        // All prefabs are made first, so that a link may point to a later entry.
        List<GameObject> objects = new List<GameObject>();
        for (int i = 0; i < entries.Count; i++)
        {
            GameObject go = YHUtils.Instantiate((string)entries[i]["prefab"], LevelNode.transform);
            go.transform.localPosition = ToVector3(entries[i]["position"]);
            go.transform.localEulerAngles = ToVector3(entries[i]["rotation"]);
            go.transform.localScale = ToVector3(entries[i]["scale"]);
            objects.Add(go);
        }
        for (int i = 0; i < entries.Count; i++)
        {
            JsonData e = entries[i];
            GameObject go = objects[i];
            if (e.ContainsKey("JumpBoard"))
            {
                JsonData j = e["JumpBoard"];
                JumpBoard jb = Comp<JumpBoard>(go);
                jb.mType = (JumpBoard.JType)Enum.Parse(typeof(JumpBoard.JType), (string)j["mType"]);
                jb.HighestPoint = ToFloat(j["HighestPoint"]);
                jb.JumpPoint = ToFloat(j["JumpPoint"]);
                jb.JumpTime = ToFloat(j["JumpTime"]);
                jb.NextBoard = Link<JumpBoard>(j, "NextBoard", objects);
            }
            if (e.ContainsKey("ActionBoard"))
            {
                JsonData j = e["ActionBoard"];
                ActionBoard ab = Comp<ActionBoard>(go);
                ab.mType = (ActionBoard.AType)Enum.Parse(typeof(ActionBoard.AType), (string)j["mType"]);
                ab.mSuccessionExplodeBoard = Link<ActionBoard>(j, "mSuccessionExplodeBoard", objects);
                // Every ActionBoard reads an ActionData in Start, a still one included.
                ActionData ad = Comp<ActionData>(go);
                if (j.ContainsKey("ActionData"))
                {
                    foreach (string key in j["ActionData"].Keys)
                    {
                        var field = typeof(ActionData).GetField(key);
                        field.SetValue(ad, ToValue(j["ActionData"][key], field.FieldType));
                    }
                }
            }
            if (e.ContainsKey("Balloon"))
            {
                JsonData j = e["Balloon"];
                Balloon b = Comp<Balloon>(go);
                b.mTag = (Balloon.bTag)Enum.Parse(typeof(Balloon.bTag), (string)j["mTag"]);
                b.mActionBoard = Link<ActionBoard>(j, "mActionBoard", objects);
                b.mJumpBoard = Link<JumpBoard>(j, "mJumpBoard", objects);
                if (j.ContainsKey("mSuccessionBoards"))
                {
                    foreach (JsonData index in j["mSuccessionBoards"])
                    {
                        b.mSuccessionBoards.Add(Comp<ActionBoard>(objects[(int)index]));
                    }
                }
            }
            if (e.ContainsKey("WorldItem"))
            {
                WorldItem w = Comp<WorldItem>(go);
                w.mTag = (WorldItem.iTag)Enum.Parse(typeof(WorldItem.iTag), (string)e["WorldItem"]["mTag"]);
            }
        }
    }

    /// <summary>
    /// Called from WorldItem.Start for knife items: they show the knife of the hero in play.
    /// </summary>
    public void AddKnifeItem(WorldItem item)
    {
        mKnifeItems.Add(item);
        item.RefreshTrunk(mCharacterTemplate.Bullet.ItemTrunk);
    }

    public void ReplaceCharacter(CharacterTemplate ct)
    {
        mCharacterTemplate = ct;
        foreach (WorldItem item in mKnifeItems)
        {
            item.RefreshTrunk(ct.Bullet.ItemTrunk);
        }
    }

    /// <summary>
    /// The prefab's own component, or a new one where the prefab lacks it.
    /// </summary>
    static T Comp<T>(GameObject go) where T : Component
    {
        T c = go.GetComponent<T>();
        if (!c)
        {
            c = go.AddComponent<T>();
        }
        return c;
    }

    static T Link<T>(JsonData j, string key, List<GameObject> objects) where T : Component
    {
        return j.ContainsKey(key) ? Comp<T>(objects[(int)j[key]]) : null;
    }

    static float ToFloat(JsonData j)
    {
        return j.IsDouble ? (float)(double)j : (int)j;
    }

    static Vector3 ToVector3(JsonData j)
    {
        return new Vector3(ToFloat(j[0]), ToFloat(j[1]), ToFloat(j[2]));
    }

    /// <summary>
    /// An ActionData value: bool, number, [x, y, z], enum name, or a list of these.
    /// </summary>
    static object ToValue(JsonData j, Type type)
    {
        if (type == typeof(bool))
        {
            return (bool)j;
        }
        if (type == typeof(float))
        {
            return ToFloat(j);
        }
        if (type == typeof(Vector3))
        {
            return ToVector3(j);
        }
        if (type.IsEnum)
        {
            return Enum.Parse(type, (string)j);
        }
        IList list = (IList)Activator.CreateInstance(type);
        foreach (JsonData v in j)
        {
            list.Add(ToValue(v, type.GetGenericArguments()[0]));
        }
        return list;
    }
}
