using UnityEngine;

/// <summary>
/// The heroes' lasting state, kept in PlayerPrefs per character index (template "C{index:D4}"):
/// unlock, level, fragments held and current ability, plus the equipped hero. Character 1 is the
/// default hero: always unlocked, level 1, no ability. Per-level numbers come from the template's
/// comma lists: Ability[L-1] total ability and RecoverCost[L-1] cash per point at level L;
/// Fragment[0] to unlock, Fragment[L] to go from level L to L+1.
/// </summary>
public class CharacterManager
{
    public enum ChatPosition
    {
        crctIn,
        crctReduce,
        crcTutorial,
        crctChange,
    }

    private static CharacterManager sInstance = null;

    public static CharacterManager Instance
    {
        get
        {
            if (sInstance == null)
            {
                sInstance = new CharacterManager();
            }
            return sInstance;
        }
    }

    // One colour per rarity, read with Rare - 1: common, rare, epic, legendary.
    private static readonly Color[] sRareColors =
    {
        new Color(0.6f, 0.6f, 0.6f),
        new Color(0.2f, 0.6f, 1f),
        new Color(0.7f, 0.3f, 0.9f),
        new Color(1f, 0.6f, 0.1f),
    };

    /// <summary>
    /// Entry i of a comma list, 0 past its end (nothing more to pay at the last level).
    /// </summary>
    private static int GetEntry(string list, int i)
    {
        string[] entries = list.Split(',');
        return i < entries.Length ? int.Parse(entries[i]) : 0;
    }

    public int GetMaxLevel(CharacterTemplate t)
    {
        return t.Ability.Split(',').Length;
    }

    public int GetAbilityTotal(CharacterTemplate t, int level)
    {
        return GetEntry(t.Ability, level - 1);
    }

    public int GetRecoverCost(CharacterTemplate t, int level)
    {
        return GetEntry(t.RecoverCost, level - 1);
    }

    /// <summary>
    /// Fragments for the next step from level: level 0 (locked) gives the unlock price.
    /// </summary>
    public int GetNeedFragment(CharacterTemplate t, int level)
    {
        return GetEntry(t.Fragment, level);
    }

    public bool IsUnlock(int index)
    {
        return index == 1 || PlayerPrefs.GetInt("CharacterManager_Unlock" + index, 0) == 1;
    }

    public void Unlock(int index)
    {
        PlayerPrefs.SetInt("CharacterManager_Unlock" + index, 1);
    }

    public int GetLevel(int index)
    {
        return PlayerPrefs.GetInt("CharacterManager_Level" + index, 1);
    }

    public void SetLevel(int index, int level)
    {
        PlayerPrefs.SetInt("CharacterManager_Level" + index, level);
    }

    public int GetFragment(int index)
    {
        return PlayerPrefs.GetInt("CharacterManager_Fragment" + index, 0);
    }

    /// <summary>
    /// Adds count fragments; a negative count spends them.
    /// </summary>
    public void AddFragment(int index, int count)
    {
        PlayerPrefs.SetInt("CharacterManager_Fragment" + index, GetFragment(index) + count);
    }

    /// <summary>
    /// A hero whose ability was never set is full: current = total for its level.
    /// </summary>
    public int GetAbilityCurrent(int index)
    {
        CharacterTemplate t = CharacterTemplate.Tem(string.Format("C{0:D4}", index));
        return PlayerPrefs.GetInt("CharacterManager_Ability" + index, GetAbilityTotal(t, GetLevel(index)));
    }

    public void SetAbilityCurrent(int index, int value)
    {
        PlayerPrefs.SetInt("CharacterManager_Ability" + index, value);
    }

    /// <summary>
    /// Spends one ability point (a hero never set starts from total); true when none is left, the
    /// hero is then tired.
    /// </summary>
    public bool SubAbility(int index, int total)
    {
        int current = PlayerPrefs.GetInt("CharacterManager_Ability" + index, total) - 1;
        SetAbilityCurrent(index, current);
        return current <= 0;
    }

    public Color GetRareColor(int rareIndex)
    {
        return sRareColors[rareIndex];
    }

    /// <summary>
    /// True when the fragments held unlock or upgrade some hero other than the default one.
    /// </summary>
    public bool GetCanShowReddot()
    {
        foreach (CharacterTemplate t in CharacterTemplate.Dic().Values)
        {
            int index = t.Index;
            if (index == 1)
            {
                continue;
            }
            int level = IsUnlock(index) ? GetLevel(index) : 0;
            if (level < GetMaxLevel(t) && GetFragment(index) >= GetNeedFragment(t, level))
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// The equipped hero, 1 until another is equipped.
    /// </summary>
    public int GetUsed()
    {
        return PlayerPrefs.GetInt("CharacterManager_Used", 1);
    }

    public void SetUsed(int index)
    {
        PlayerPrefs.SetInt("CharacterManager_Used", index);
    }
}
