/*
 * Builds the settings panel from its prefab, binds every button and draws the Off marks and the
 * remove-ads button from the current settings. Each switch flips its stored setting and redraws at
 * once. The purchase and restore calls hand RefreshPanel to GameManager as the callback for
 * redrawing. The test-menu tap count lives on this panel instance, so it starts over at zero with
 * each new panel.
 */
using System;
using UnityEngine;

/// <summary>
/// The home screen settings: sound and vibration switches (each shows its Off mark while off),
/// remove ads and restore purchases. The node CheatingBtn looks like nothing; five taps on it open
/// the test menu.
/// </summary>
public class HomeSetting : PopupPanel
{
    /// <summary>
    /// Compared with ==, so only the fifth tap opens the test menu; taps while the panel fades out
    /// go past five and open nothing more.
    /// </summary>
    private const int CheatingTapCount = 5;

    private GameObject mSoundBtn;
    private CustomButton mSoundBtn_CustomButton;
    private GameObject mSoundOff;
    private GameObject mVibrateBtn;
    private CustomButton mVibrateBtn_CustomButton;
    private GameObject mVibrateOff;
    private GameObject mNoAdsBtn;
    private CustomButton mNoAdsBtn_CustomButton;
    private GameObject mRestoreBtn;
    private CustomButton mRestoreBtn_CustomButton;
    private GameObject mCheatingBtn;
    private CustomButton mCheatingBtn_CustomButton;
    private GameObject mCloseBtn;
    private CustomButton mCloseBtn_CustomButton;

    public GameObject ccSoundBtn { get { if (!mSoundBtn) mSoundBtn = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "SoundBtn"); return mSoundBtn; } }
    public CustomButton ccSoundBtn_CustomButton { get { if (mSoundBtn_CustomButton == null) mSoundBtn_CustomButton = ccSoundBtn.GetComponent<CustomButton>(); return mSoundBtn_CustomButton; } }
    public GameObject ccSoundOff { get { if (!mSoundOff) mSoundOff = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "SoundOff"); return mSoundOff; } }
    public GameObject ccVibrateBtn { get { if (!mVibrateBtn) mVibrateBtn = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "VibrateBtn"); return mVibrateBtn; } }
    public CustomButton ccVibrateBtn_CustomButton { get { if (mVibrateBtn_CustomButton == null) mVibrateBtn_CustomButton = ccVibrateBtn.GetComponent<CustomButton>(); return mVibrateBtn_CustomButton; } }
    public GameObject ccVibrateOff { get { if (!mVibrateOff) mVibrateOff = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "VibrateOff"); return mVibrateOff; } }
    public GameObject ccNoAdsBtn { get { if (!mNoAdsBtn) mNoAdsBtn = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "NoAdsBtn"); return mNoAdsBtn; } }
    public CustomButton ccNoAdsBtn_CustomButton { get { if (mNoAdsBtn_CustomButton == null) mNoAdsBtn_CustomButton = ccNoAdsBtn.GetComponent<CustomButton>(); return mNoAdsBtn_CustomButton; } }
    public GameObject ccRestoreBtn { get { if (!mRestoreBtn) mRestoreBtn = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "RestoreBtn"); return mRestoreBtn; } }
    public CustomButton ccRestoreBtn_CustomButton { get { if (mRestoreBtn_CustomButton == null) mRestoreBtn_CustomButton = ccRestoreBtn.GetComponent<CustomButton>(); return mRestoreBtn_CustomButton; } }
    public GameObject ccCheatingBtn { get { if (!mCheatingBtn) mCheatingBtn = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "CheatingBtn"); return mCheatingBtn; } }
    public CustomButton ccCheatingBtn_CustomButton { get { if (mCheatingBtn_CustomButton == null) mCheatingBtn_CustomButton = ccCheatingBtn.GetComponent<CustomButton>(); return mCheatingBtn_CustomButton; } }
    public GameObject ccCloseBtn { get { if (!mCloseBtn) mCloseBtn = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "CloseBtn"); return mCloseBtn; } }
    public CustomButton ccCloseBtn_CustomButton { get { if (mCloseBtn_CustomButton == null) mCloseBtn_CustomButton = ccCloseBtn.GetComponent<CustomButton>(); return mCloseBtn_CustomButton; } }

    private Action mOpenCheating;
    private int mCheatingTaps = 0;

    public static HomeSetting Create(Transform parent, Action openCheating)
    {
        GameObject go = YHUtils.Instantiate("UI/Prefabs/GameScene/HomeSetting", parent);
        HomeSetting layer = go.AddComponent<HomeSetting>();
        layer.mOpenCheating = openCheating;
        layer.ccSoundBtn_CustomButton.onClick = layer.OnSoundBtnClicked;
        layer.ccVibrateBtn_CustomButton.onClick = layer.OnVibrateBtnClicked;
        layer.ccNoAdsBtn_CustomButton.onClick = layer.OnNoAdsBtnClicked;
        layer.ccRestoreBtn_CustomButton.onClick = layer.OnRestoreBtnClicked;
        layer.ccCheatingBtn_CustomButton.onClick = layer.OnCheatingBtnClicked;
        // The close button goes straight to ClosePanel, the fade-out that destroys the panel.
        layer.ccCloseBtn_CustomButton.onClick = layer.ClosePanel;
        // Drawn once here, so the marks match the saved settings from the first frame.
        layer.RefreshPanel();
        return layer;
    }

    private void RefreshPanel()
    {
        // Each Off mark is active exactly while its setting is off; RefreshPanel rereads the
        // settings, so it can be called after any change.
        ccSoundOff.SetActive(!SampleSound2D.IsSoundOpened);
        ccVibrateOff.SetActive(!GameApplication.Instance.IsTapticImpactOpened);
        // Once ads are off there is nothing left to buy, so the button goes.
        ccNoAdsBtn.SetActive(!GameApplication.Instance.AdsDisable);
    }

    private void OnSoundBtnClicked()
    {
        // Setting IsSoundOpened also stops or restarts the background clip, so this tap mutes or
        // resumes music at once.
        SampleSound2D.IsSoundOpened = !SampleSound2D.IsSoundOpened;
        RefreshPanel();
    }

    private void OnVibrateBtnClicked()
    {
        GameApplication.Instance.IsTapticImpactOpened = !GameApplication.Instance.IsTapticImpactOpened;
        RefreshPanel();
    }

    private void OnNoAdsBtnClicked()
    {
        // RefreshPanel is handed on for GameManager to call; it rereads AdsDisable, so the
        // remove-ads button hides once ads are off.
        GameManager.getInstance().RemoveAds(RefreshPanel);
    }

    private void OnRestoreBtnClicked()
    {
        // Restore gets the same redraw, so restored purchases also show on the panel.
        GameManager.getInstance().Restore(RefreshPanel);
    }

    private void OnCheatingBtnClicked()
    {
        mCheatingTaps++;
        if (mCheatingTaps == CheatingTapCount)
        {
            // ClosePanel only starts the fade-out, so the test menu opens while this panel is
            // still fading away.
            ClosePanel();
            mOpenCheating();
        }
    }
}
