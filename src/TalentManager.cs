using UnityEngine;

/// <summary>
/// The four talents, each kept by its bought level in PlayerPrefs (0 = not bought). Level L of
/// talent T is the TalentTemplate row "T{T}_{L:D2}": 1 knife size, 2 free throw chance, 3 free
/// ability chance, 4 throw force.
/// </summary>
public class TalentManager
{
    private static TalentManager sInstance = null;

    public static TalentManager Instance
    {
        get
        {
            if (sInstance == null)
            {
                sInstance = new TalentManager();
            }
            return sInstance;
        }
    }

    public int GetLevel(int talent)
    {
        return PlayerPrefs.GetInt("TalentManager_Level" + talent, 0);
    }

    public TalentTemplate GetTemplate(int talent, int level)
    {
        return TalentTemplate.Tem(string.Format("T{0}_{1:D2}", talent, level));
    }

    /// <summary>
    /// The row of the level to buy next, or null when talent is at its last level.
    /// </summary>
    public TalentTemplate GetNextTemplate(int talent)
    {
        return GetTemplate(talent, GetLevel(talent) + 1);
    }

    /// <summary>
    /// Buys the next level of talent with its Cost in cash; false (nothing changes) when it is at
    /// its last level or the cash is short.
    /// </summary>
    public bool Buy(int talent)
    {
        TalentTemplate next = GetNextTemplate(talent);
        if (next == null || GameManager.getInstance().GetCashCount() < next.Cost)
        {
            return false;
        }
        GameManager.getInstance().AddCashCount(-next.Cost, "talent" + talent);
        PlayerPrefs.SetInt("TalentManager_Level" + talent, GetLevel(talent) + 1);
        return true;
    }

    /// <summary>
    /// The table value of the bought level, or neutral when none is bought.
    /// </summary>
    private float GetValue(int talent, float neutral)
    {
        int level = GetLevel(talent);
        return level == 0 ? neutral : GetTemplate(talent, level).value;
    }

    public float GetBulletVolumRatio()
    {
        return GetValue(1, 1f);
    }

    public float GetFreeThrowRatio()
    {
        return GetValue(2, 0f);
    }

    public float GetFreeAbility()
    {
        return GetValue(3, 0f);
    }

    public float GetBulletFlyAddtionRatio()
    {
        return GetValue(4, 1f);
    }

    /// <summary>
    /// The four levels for analytics, e.g. "2,0,1,0".
    /// </summary>
    public string GetTalentsLevelString()
    {
        return string.Format("{0},{1},{2},{3}", GetLevel(1), GetLevel(2), GetLevel(3), GetLevel(4));
    }
}
