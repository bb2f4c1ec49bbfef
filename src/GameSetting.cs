/*
 * Create wires all three buttons before calling onPop, so onPop runs with a working menu. On a
 * tap, the menu first reports its way to onClose, then runs restart or the character callback, if
 * the way has one. Close then disables the buttons and starts the fade-out, and resume comes last.
 * The callbacks are only held until a tap, and each runs at most once per menu.
 */
using System;
using UnityEngine;

/// <summary>
/// The pause menu. Each button reports its way ("continue", "restart" or "character") to onClose,
/// runs its own callback and closes the menu; resume runs as the menu closes.
/// </summary>
public class GameSetting : PopupPanel
{
    private GameObject mContinueBtn;
    private CustomButton mContinueBtn_CustomButton;
    private GameObject mRestartBtn;
    private CustomButton mRestartBtn_CustomButton;
    private GameObject mCharacterBtn;
    private CustomButton mCharacterBtn_CustomButton;

    public GameObject ccContinueBtn { get { if (!mContinueBtn) mContinueBtn = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "ContinueBtn"); return mContinueBtn; } }
    public CustomButton ccContinueBtn_CustomButton { get { if (mContinueBtn_CustomButton == null) mContinueBtn_CustomButton = ccContinueBtn.GetComponent<CustomButton>(); return mContinueBtn_CustomButton; } }
    public GameObject ccRestartBtn { get { if (!mRestartBtn) mRestartBtn = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "RestartBtn"); return mRestartBtn; } }
    public CustomButton ccRestartBtn_CustomButton { get { if (mRestartBtn_CustomButton == null) mRestartBtn_CustomButton = ccRestartBtn.GetComponent<CustomButton>(); return mRestartBtn_CustomButton; } }
    public GameObject ccCharacterBtn { get { if (!mCharacterBtn) mCharacterBtn = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "CharacterBtn"); return mCharacterBtn; } }
    public CustomButton ccCharacterBtn_CustomButton { get { if (mCharacterBtn_CustomButton == null) mCharacterBtn_CustomButton = ccCharacterBtn.GetComponent<CustomButton>(); return mCharacterBtn_CustomButton; } }

    private Action<string> mOnClose;
    private Action mRestart;
    private Action mGotoCharacterScene;
    private Action mResume;

    public static GameSetting Create(Transform parent, Action onPop, Action<string> onClose, Action restart, Action gotoCharacterScene, Action resume)
    {
        GameObject go = YHUtils.Instantiate("UI/Prefabs/GameScene/GameSetting", parent);
        GameSetting layer = go.AddComponent<GameSetting>();
        layer.mOnClose = onClose;
        layer.mRestart = restart;
        layer.mGotoCharacterScene = gotoCharacterScene;
        layer.mResume = resume;
        layer.ccContinueBtn_CustomButton.onClick = layer.OnContinueBtnClicked;
        layer.ccRestartBtn_CustomButton.onClick = layer.OnRestartBtnClicked;
        layer.ccCharacterBtn_CustomButton.onClick = layer.OnCharacterBtnClicked;
        // onPop runs only after every handler is set.
        onPop();
        return layer;
    }

    private void OnContinueBtnClicked()
    {
        mOnClose("continue");
        Close();
    }

    private void OnRestartBtnClicked()
    {
        mOnClose("restart");
        // Restart is asked for before Close, so mResume always runs after it, never before.
        mRestart();
        Close();
    }

    private void OnCharacterBtnClicked()
    {
        mOnClose("character");
        mGotoCharacterScene();
        Close();
    }

    private void Close()
    {
        // All three buttons are disabled before the 0.2 s fade-out starts, so a second tap in that
        // time cannot report or run a second way.
        ccContinueBtn_CustomButton.setEnable(false);
        ccRestartBtn_CustomButton.setEnable(false);
        ccCharacterBtn_CustomButton.setEnable(false);
        ClosePanel();
        // resume runs at once, not when the fade ends: ClosePanel only starts the tween that
        // destroys the menu later.
        mResume();
    }
}
