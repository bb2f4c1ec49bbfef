/*
 * Lets a prefab path or a GameObject call the YHUtils loaders and lookups as extension methods.
 */
using UnityEngine;

public static class YHExtensions
{
    public static GameObject YHInstantiate(this string path, Transform parent)
    {
        return YHUtils.Instantiate(path, parent);
    }

    public static GameObject YHFindGameObjectByName(this GameObject go, string name)
    {
        return YHUtils.FindGameObjectByName(go, name);
    }
}
