using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Prefab loading and name lookups shared by the scripts.
/// </summary>
public static class YHUtils
{
    /// <summary>
    /// The running scene's canvas.
    /// </summary>
    public static Canvas RootCanvas
    {
        get { return Object.FindObjectOfType<Canvas>(); }
    }

    /// <summary>
    /// Loads the prefab at path from Resources and makes an instance under parent, named as the
    /// prefab (without "(Clone)").
    /// </summary>
    public static GameObject Instantiate(string path, Transform parent)
    {
        GameObject prefab = Resources.Load<GameObject>(path);
        GameObject go = Object.Instantiate(prefab, parent);
        go.name = prefab.name;
        return go;
    }

    /// <summary>
    /// Finds the nearest descendant named name, inactive ones too: children first, then their
    /// children, and so on (bones such as FirePos sit deep in a model). Null when there is none.
    /// </summary>
    public static GameObject FindGameObjectByName(this GameObject go, string name)
    {
        Queue<Transform> queue = new Queue<Transform>();
        queue.Enqueue(go.transform);
        while (queue.Count > 0)
        {
            foreach (Transform child in queue.Dequeue())
            {
                if (child.name == name)
                {
                    return child.gameObject;
                }
                queue.Enqueue(child);
            }
        }
        return null;
    }

    public static GameObject FindGameObjectByNameInAllChildren(GameObject go, string name)
    {
        return FindGameObjectByName(go, name);
    }
}
