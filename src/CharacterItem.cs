using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One cell of the character list. It gets its CItem from the grid (SetData) and holds the hero's
/// state read from CharacterManager, which the character screen reads and changes through it.
/// A hero other than the default one is tired when its ability is down to 0.
/// </summary>
public class CharacterItem : MonoBehaviour
{
    private GameObject mIcon;
    private Image mIcon_Image;
    private GameObject mSelect;
    private GameObject mLock;
    private GameObject mUsed;

    public GameObject ccIcon { get { if (!mIcon) mIcon = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "Icon"); return mIcon; } }
    public Image ccIcon_Image { get { if (mIcon_Image == null) mIcon_Image = ccIcon.GetComponent<Image>(); return mIcon_Image; } }
    public GameObject ccSelect { get { if (!mSelect) mSelect = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "Select"); return mSelect; } }
    public GameObject ccLock { get { if (!mLock) mLock = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "Lock"); return mLock; } }
    public GameObject ccUsed { get { if (!mUsed) mUsed = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "Used"); return mUsed; } }

    public Action<CharacterItem> ClickItemCallback;

    public CharacterTemplate mTemplate;
    public bool mIsUse;
    public int mCIndex;
    public bool mIsDefaultCharacter;
    public bool mIsUnlock;
    public bool mIsTired;
    public bool mIsAbilityFull;
    public int mLevel;
    public int mCurrentFragment;
    public int mNeedFragment;
    public int mCurrentAbility;
    public int mTotalAbility;
    public int mRecoverCost;

    public static CharacterItem Create()
    {
        GameObject go = YHUtils.Instantiate("UI/Prefabs/CharacterScene/CharacterItem", null);
        CharacterItem item = go.AddComponent<CharacterItem>();
        // The whole cell is the button.
        go.AddComponent<CustomButton>().onClick = item.OnItemClicked;
        item.ccSelect.SetActive(false);
        return item;
    }

    /// <summary>
    /// Called by ScrollRectSwapperGrid with this cell's CItem.
    /// </summary>
    private void SetData(object data)
    {
        CItem cItem = (CItem)data;
        mTemplate = cItem.mTemplate;
        mCIndex = cItem.mIndex;
        Refresh();
    }

    /// <summary>
    /// Reads the stored state again. A locked hero needs the unlock fragments (level 0 of the
    /// list); in the test menu's free-all state no fragments are needed at all.
    /// </summary>
    private void Refresh()
    {
        CharacterManager cm = CharacterManager.Instance;
        mIsDefaultCharacter = mCIndex == 1;
        mIsUse = cm.GetUsed() == mCIndex;
        mIsUnlock = cm.IsUnlock(mCIndex);
        mLevel = cm.GetLevel(mCIndex);
        mCurrentFragment = cm.GetFragment(mCIndex);
        mNeedFragment = GameManager.getInstance().IsFreeAll ? 0 : cm.GetNeedFragment(mTemplate, mIsUnlock ? mLevel : 0);
        mCurrentAbility = cm.GetAbilityCurrent(mCIndex);
        mTotalAbility = cm.GetAbilityTotal(mTemplate, mLevel);
        mRecoverCost = cm.GetRecoverCost(mTemplate, mLevel);
        RefreshAbilityState();
        ccIcon_Image.sprite = UGUIAtlas.GetSprite(UGUIAtlas.AtlasType.Icon, mTemplate.Icon);
        ccLock.SetActive(!mIsUnlock);
        ccUsed.SetActive(mIsUse);
    }

    private void RefreshAbilityState()
    {
        mIsAbilityFull = mCurrentAbility >= mTotalAbility;
        mIsTired = !mIsDefaultCharacter && mCurrentAbility <= 0;
    }

    private void OnItemClicked()
    {
        ClickItemCallback(this);
    }

    public void Selected()
    {
        ccSelect.SetActive(true);
    }

    public void UnSelected()
    {
        ccSelect.SetActive(false);
    }

    public int GetCharacterIndex()
    {
        return mCIndex;
    }

    /// <summary>
    /// The hero's icon in icon, its rarity colour on top.
    /// </summary>
    public void RefreshSceneIcon(Image top, Image icon)
    {
        top.color = CharacterManager.Instance.GetRareColor(mTemplate.Rare - 1);
        icon.sprite = UGUIAtlas.GetSprite(UGUIAtlas.AtlasType.Icon, mTemplate.Icon);
    }

    public void RefreshAbilityIcon(Image icon)
    {
        icon.sprite = UGUIAtlas.GetSprite(UGUIAtlas.AtlasType.Icon, mTemplate.Icon);
    }

    public bool IsMaxLevel()
    {
        return mLevel >= CharacterManager.Instance.GetMaxLevel(mTemplate);
    }

    /// <summary>
    /// Spends the unlock fragments; the hero starts at level 1 with full ability.
    /// </summary>
    public void Unlock()
    {
        CharacterManager.Instance.AddFragment(mCIndex, -mNeedFragment);
        CharacterManager.Instance.Unlock(mCIndex);
        Refresh();
    }

    /// <summary>
    /// Spends the fragments of the next level. The ability points held are kept; only the total
    /// grows with the level.
    /// </summary>
    public void UpgradeStar()
    {
        CharacterManager.Instance.AddFragment(mCIndex, -mNeedFragment);
        CharacterManager.Instance.SetAbilityCurrent(mCIndex, mCurrentAbility);
        CharacterManager.Instance.SetLevel(mCIndex, mLevel + 1);
        Refresh();
    }

    /// <summary>
    /// One more point on show while the player recovers; SetAbility stores what was paid for.
    /// </summary>
    public void AddAbility()
    {
        mCurrentAbility++;
        RefreshAbilityState();
    }

    /// <summary>
    /// Stores the points that cash paid for, cash / recover cost: 20 cash at 4 a point stores 5.
    /// </summary>
    public void SetAbility(int cash)
    {
        CharacterManager cm = CharacterManager.Instance;
        cm.SetAbilityCurrent(mCIndex, cm.GetAbilityCurrent(mCIndex) + cash / mRecoverCost);
        Refresh();
    }

    public void Equip()
    {
        CharacterManager.Instance.SetUsed(mCIndex);
        mIsUse = true;
        ccUsed.SetActive(true);
    }

    public void UnEquip()
    {
        mIsUse = false;
        ccUsed.SetActive(false);
    }
}
