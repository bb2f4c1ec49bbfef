using System.Collections.Generic;
using UnityEngine;

public static class UGUIAtlas
{
    public enum AtlasType
    {
        Icon,
    }

    private static Dictionary<string, Sprite> sSprites = new Dictionary<string, Sprite>();

    /// <summary>
    /// The sprite name from the Resources folder of its atlas ("Icon/" + name), loaded once.
    /// </summary>
    public static Sprite GetSprite(AtlasType type, string name)
    {
        string path = type + "/" + name;
        Sprite sprite;
        // A sprite destroyed since (an engine reset) is loaded again.
        if (!sSprites.TryGetValue(path, out sprite) || !sprite)
        {
            sprite = Resources.Load<Sprite>(path);
            sSprites[path] = sprite;
        }
        return sprite;
    }
}
