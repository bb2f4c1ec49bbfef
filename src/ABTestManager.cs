using UnityEngine;

/// <summary>
/// The player's A/B group ("A" or "B"), drawn once and kept in PlayerPrefs.
/// </summary>
public static class ABTestManager
{
    public static string abtValue
    {
        get { return Get(); }
    }

    public static string Get()
    {
        if (!PlayerPrefs.HasKey("ABTestManager_Group"))
        {
            PlayerPrefs.SetString("ABTestManager_Group", Random.Range(0, 2) == 0 ? "A" : "B");
        }
        return PlayerPrefs.GetString("ABTestManager_Group");
    }
}
