using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

/// <summary>
/// The node tree a scene script finds in its Unity scene: one node per cc accessor, named as the
/// accessor without "cc" and without its "_Component" or "Transform" suffix, carrying the
/// accessor's component. The script is added while the root is inactive, so it wakes as the scene
/// loads, once its nodes stand.
/// </summary>
public static class Scenes
{
    public static T Build<T>() where T : SceneBase
    {
        GameObject root = new GameObject(typeof(T).Name);
        root.SetActive(false);
        Dictionary<string, GameObject> nodes = new Dictionary<string, GameObject>();
        foreach (PropertyInfo p in typeof(T).GetProperties())
        {
            if (!p.Name.StartsWith("cc") || typeof(SceneBase).IsAssignableFrom(p.PropertyType))
            {
                continue;
            }
            string name = p.Name.Substring(2);
            name = name.Contains("_") ? name.Substring(0, name.IndexOf('_')) : name.EndsWith("Transform") ? name.Substring(0, name.Length - 9) : name;
            if (!nodes.TryGetValue(name, out GameObject go))
            {
                nodes[name] = go = new GameObject(name);
                go.transform.SetParent(root.transform, false);
            }
            if (typeof(Component).IsAssignableFrom(p.PropertyType) && p.PropertyType != typeof(Transform) && go.GetComponent(p.PropertyType) == null)
            {
                go.AddComponent(p.PropertyType);
            }
        }
        T scene = root.AddComponent<T>();
        root.SetActive(true);
        return scene;
    }
}
