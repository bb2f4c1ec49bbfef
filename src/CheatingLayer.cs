/*
 * Create builds the menu from its prefab and keeps the live character, the starting level and two
 * callbacks from the game screen. It wires every button in UpdatePanel and fades the panel in. The
 * level picked with minus and plus lives only in mLevel until go-to-level writes it to GameManager
 * and calls restart. The cash and knife buttons act at once, and the free-all button flips the
 * GameManager flag and saves it.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The test menu, opened from the hidden entry of HomeSetting. It picks a level and restarts into
/// it, adds cash and knives, and switches the free-all state that GameManager reads from
/// PlayerPrefs "cheatingState" on start. It shows itself; its caller does not.
/// </summary>
public class CheatingLayer : PopupPanel
{
    /// <summary>
    /// The amount each tap adds: 10000 cash through GameManager, 10 knives through the character.
    /// </summary>
    private const int CheatCash = 10000;
    private const int CheatKnife = 10;

    private GameObject mLevelLabel;
    private Text mLevelLabel_Text;
    private GameObject mLevelSubBtn;
    private CustomButton mLevelSubBtn_CustomButton;
    private GameObject mLevelAddBtn;
    private CustomButton mLevelAddBtn_CustomButton;
    private GameObject mGotoLevelBtn;
    private CustomButton mGotoLevelBtn_CustomButton;
    private GameObject mCashBtn;
    private CustomButton mCashBtn_CustomButton;
    private GameObject mKnifeBtn;
    private CustomButton mKnifeBtn_CustomButton;
    private GameObject mFreeAllBtn;
    private CustomButton mFreeAllBtn_CustomButton;
    private GameObject mFreeAllLabel;
    private Text mFreeAllLabel_Text;
    private GameObject mCloseBtn;
    private CustomButton mCloseBtn_CustomButton;

    /// <summary>
    /// Each cc property finds its child by name on first use and caches it; the GameObject check
    /// searches again if that child has been destroyed.
    /// </summary>
    public GameObject ccLevelLabel { get { if (!mLevelLabel) mLevelLabel = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "LevelLabel"); return mLevelLabel; } }
    public Text ccLevelLabel_Text { get { if (mLevelLabel_Text == null) mLevelLabel_Text = ccLevelLabel.GetComponent<Text>(); return mLevelLabel_Text; } }
    public GameObject ccLevelSubBtn { get { if (!mLevelSubBtn) mLevelSubBtn = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "LevelSubBtn"); return mLevelSubBtn; } }
    public CustomButton ccLevelSubBtn_CustomButton { get { if (mLevelSubBtn_CustomButton == null) mLevelSubBtn_CustomButton = ccLevelSubBtn.GetComponent<CustomButton>(); return mLevelSubBtn_CustomButton; } }
    public GameObject ccLevelAddBtn { get { if (!mLevelAddBtn) mLevelAddBtn = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "LevelAddBtn"); return mLevelAddBtn; } }
    public CustomButton ccLevelAddBtn_CustomButton { get { if (mLevelAddBtn_CustomButton == null) mLevelAddBtn_CustomButton = ccLevelAddBtn.GetComponent<CustomButton>(); return mLevelAddBtn_CustomButton; } }
    public GameObject ccGotoLevelBtn { get { if (!mGotoLevelBtn) mGotoLevelBtn = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "GotoLevelBtn"); return mGotoLevelBtn; } }
    public CustomButton ccGotoLevelBtn_CustomButton { get { if (mGotoLevelBtn_CustomButton == null) mGotoLevelBtn_CustomButton = ccGotoLevelBtn.GetComponent<CustomButton>(); return mGotoLevelBtn_CustomButton; } }
    public GameObject ccCashBtn { get { if (!mCashBtn) mCashBtn = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "CashBtn"); return mCashBtn; } }
    public CustomButton ccCashBtn_CustomButton { get { if (mCashBtn_CustomButton == null) mCashBtn_CustomButton = ccCashBtn.GetComponent<CustomButton>(); return mCashBtn_CustomButton; } }
    public GameObject ccKnifeBtn { get { if (!mKnifeBtn) mKnifeBtn = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "KnifeBtn"); return mKnifeBtn; } }
    public CustomButton ccKnifeBtn_CustomButton { get { if (mKnifeBtn_CustomButton == null) mKnifeBtn_CustomButton = ccKnifeBtn.GetComponent<CustomButton>(); return mKnifeBtn_CustomButton; } }
    public GameObject ccFreeAllBtn { get { if (!mFreeAllBtn) mFreeAllBtn = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "FreeAllBtn"); return mFreeAllBtn; } }
    public CustomButton ccFreeAllBtn_CustomButton { get { if (mFreeAllBtn_CustomButton == null) mFreeAllBtn_CustomButton = ccFreeAllBtn.GetComponent<CustomButton>(); return mFreeAllBtn_CustomButton; } }
    public GameObject ccFreeAllLabel { get { if (!mFreeAllLabel) mFreeAllLabel = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "FreeAllLabel"); return mFreeAllLabel; } }
    public Text ccFreeAllLabel_Text { get { if (mFreeAllLabel_Text == null) mFreeAllLabel_Text = ccFreeAllLabel.GetComponent<Text>(); return mFreeAllLabel_Text; } }
    public GameObject ccCloseBtn { get { if (!mCloseBtn) mCloseBtn = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "CloseBtn"); return mCloseBtn; } }
    public CustomButton ccCloseBtn_CustomButton { get { if (mCloseBtn_CustomButton == null) mCloseBtn_CustomButton = ccCloseBtn.GetComponent<CustomButton>(); return mCloseBtn_CustomButton; } }

    private Character mCharacter;
    private int mLevel;
    /// <summary>
    /// Both callbacks belong to the screen that opened the menu: one restarts the level, the other
    /// redraws its currency display.
    /// </summary>
    private Action mRestart;
    private Action mRefreshCurrency;

    public static CheatingLayer Create(Transform parent, Character c, int level, Action restart, Action refreshCurrency)
    {
        GameObject go = YHUtils.Instantiate("UI/Prefabs/GameScene/CheatingLayer", parent);
        CheatingLayer layer = go.AddComponent<CheatingLayer>();
        // The knife button changes this character directly, so the knives land in the game in
        // progress.
        layer.mCharacter = c;
        layer.mLevel = level;
        layer.mRestart = restart;
        layer.mRefreshCurrency = refreshCurrency;
        layer.UpdatePanel();
        // The menu shows itself here with a normal fade and no delay.
        layer.doPanelClickedAction(ShowAction.eNormalFade, true, 0f);
        return layer;
    }

    private void UpdatePanel()
    {
        ccLevelSubBtn_CustomButton.onClick = OnLevelSubBtnClicked;
        ccLevelAddBtn_CustomButton.onClick = OnLevelAddBtnClicked;
        ccGotoLevelBtn_CustomButton.onClick = OnGotoLevelBtnClicked;
        ccCashBtn_CustomButton.onClick = OnCashBtnClicked;
        ccKnifeBtn_CustomButton.onClick = OnKnifeBtnClicked;
        ccFreeAllBtn_CustomButton.onClick = OnFreeAllBtnClicked;
        // Closing only hides the panel. Cash and knives already given stay, and a level changed
        // without pressing go-to-level is dropped.
        ccCloseBtn_CustomButton.onClick = ClosePanel;
        RefreshLabels();
    }

    private void RefreshLabels()
    {
        ccLevelLabel_Text.text = mLevel.ToString();
        // The label reads the live GameManager flag, so each refresh shows its current state.
        ccFreeAllLabel_Text.text = GameManager.getInstance().IsFreeAll ? "FreeAll: ON" : "FreeAll: OFF";
    }

    /// <summary>
    /// At level 1 a tap keeps 1, because Max(1, 0) = 1.
    /// </summary>
    private void OnLevelSubBtnClicked()
    {
        // Levels start at 1.
        mLevel = Mathf.Max(1, mLevel - 1);
        RefreshLabels();
    }

    private void OnLevelAddBtnClicked()
    {
        mLevel++;
        RefreshLabels();
    }

    private void OnGotoLevelBtnClicked()
    {
        // The level is stored before the panel closes and restart runs, so the restarted game
        // reads the new index.
        GameManager.getInstance().SetLevelIndex(mLevel);
        ClosePanel();
        mRestart();
    }

    private void OnCashBtnClicked()
    {
        GameManager.getInstance().AddCashCount(CheatCash, "cheating");
        // This is called after the cash is added, so the screen's display picks up the new total.
        mRefreshCurrency();
    }

    private void OnKnifeBtnClicked()
    {
        // Same path as a reborn: the count goes up and the game screen adds the knife icons.
        mCharacter.AddKnifeByReborn(CheatKnife);
    }

    private void OnFreeAllBtnClicked()
    {
        // The flag changes in memory for this session and goes to PlayerPrefs as 1 or 0. Save
        // writes it to disk at once, so it outlasts a quit.
        GameManager.getInstance().IsFreeAll = !GameManager.getInstance().IsFreeAll;
        PlayerPrefs.SetInt("cheatingState", GameManager.getInstance().IsFreeAll ? 1 : 0);
        PlayerPrefs.Save();
        RefreshLabels();
    }
}
