using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Base of the tests: a fresh engine, tables and game manager for each case, the log kept for the
/// events that the platform stand-in writes, and script errors (which the engine only logs) failing
/// the case.
/// </summary>
public abstract class GameTest : IDisposable
{
    protected readonly List<string> Logs = new List<string>();
    private readonly List<string> mErrors = new List<string>();

    protected GameTest()
    {
        EngineLoop.Reset();
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        YHApplicationAndroidImp.TestPurchaseSucceeds = false;
        ConfigManager.onLanguageConvert = null;
        ConfigManager.Reset();
        GameManager.Clear();
        Application.logMessageReceived += OnLog;
    }

    private void OnLog(string condition, string stackTrace, LogType type)
    {
        Logs.Add(condition);
        if (type == LogType.Exception || type == LogType.Error)
        {
            mErrors.Add(condition + "\n" + stackTrace);
        }
    }

    public virtual void Dispose()
    {
        Application.logMessageReceived -= OnLog;
        Assert.True(mErrors.Count == 0, string.Join("\n", mErrors));
    }

    /// <summary>Runs the engine's frames for the given time.</summary>
    protected static void Step(float seconds, float frame = 1f / 60f)
    {
        for (float t = 0; t < seconds - 1e-4f; t += frame)
        {
            EngineLoop.Step(frame);
        }
    }

    /// <summary>A node as a scene or prefab would hold it, with the named components.</summary>
    protected static GameObject Node(string name, GameObject parent = null, params Type[] components)
    {
        GameObject go = new GameObject(name);
        foreach (Type t in components)
        {
            go.AddComponent(t);
        }
        if (parent)
        {
            go.transform.SetParent(parent.transform, false);
        }
        return go;
    }

    /// <summary>Registers a prefab in memory under its Resources path.</summary>
    protected static GameObject Prefab(string path, Action<GameObject> build = null)
    {
        GameObject go = new GameObject(path.Substring(path.LastIndexOf('/') + 1));
        if (build != null)
        {
            build(go);
        }
        Resources.Register(path, go);
        return go;
    }

    /// <summary>A UI prefab with the named nodes ("Parent/Child" nests): buttons get a CustomButton,
    /// icons and backgrounds an Image, groups and marks nothing, labels a Text.</summary>
    protected static void Ui(string path, params string[] names) => Prefab(path, root =>
    {
        foreach (string name in names)
        {
            GameObject p = root;
            foreach (string n in name.Split('/'))
            {
                p = p.FindGameObjectByName(n) ?? Node(n, p, n.EndsWith("Btn") ? new[] { typeof(CustomButton) }
                    : n == "Icon" || n.StartsWith("BG") ? new[] { typeof(Image) }
                    : n.StartsWith("Talent") || n.EndsWith("Off") ? new Type[0] : new[] { typeof(Text) });
            }
        }
    });

    /// <summary>The character list cell's prefab, as CharacterItem finds its nodes.</summary>
    protected static void CharacterItemPrefab() => Prefab("UI/Prefabs/CharacterScene/CharacterItem", go =>
    {
        Node("Icon", go, typeof(Image));
        Node("Select", go);
        Node("Lock", go);
        Node("Used", go);
    });

    /// <summary>Taps the named button under owner, as the event system would.</summary>
    protected static void Press(Component owner, string button)
    {
        CustomButton b = owner.gameObject.FindGameObjectByName(button).GetComponent<CustomButton>();
        b.OnPointerDown(new PointerEventData(null));
        b.OnPointerUp(new PointerEventData(null));
    }

    /// <summary>The analytics events of that name that reached the platform.</summary>
    protected List<string> Events(string eventName)
    {
        return Logs.FindAll(l => l.StartsWith("AnalyticsCustom: " + eventName + " "));
    }
}
