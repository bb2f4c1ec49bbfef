/*
 * Create builds the pop-up from its prefab and keeps the current and previous character indexes
 * and both callbacks. UpdatePanel then reads the knife count and wires the buttons. Create does
 * not show the panel, so its caller must. A paid-out ad raises the GameManager reborn counter,
 * tracks the event, closes the panel and passes the knife count to the reborn callback.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The death pop-up. Reborn plays a rewarded ad and gives back the GlobalTemplate "RebornKnife"
/// knives; restart leaves the level. The reborn button shows only when its placement is on and an
/// ad is ready.
/// </summary>
public class DieLayer : PopupPanel
{
    private GameObject mKnifeLabel;
    private Text mKnifeLabel_Text;
    private GameObject mRebornBtn;
    private CustomButton mRebornBtn_CustomButton;
    private GameObject mRestartBtn;
    private CustomButton mRestartBtn_CustomButton;

    public GameObject ccKnifeLabel { get { if (!mKnifeLabel) mKnifeLabel = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "KnifeLabel"); return mKnifeLabel; } }
    public Text ccKnifeLabel_Text { get { if (mKnifeLabel_Text == null) mKnifeLabel_Text = ccKnifeLabel.GetComponent<Text>(); return mKnifeLabel_Text; } }
    public GameObject ccRebornBtn { get { if (!mRebornBtn) mRebornBtn = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "RebornBtn"); return mRebornBtn; } }
    public CustomButton ccRebornBtn_CustomButton { get { if (mRebornBtn_CustomButton == null) mRebornBtn_CustomButton = ccRebornBtn.GetComponent<CustomButton>(); return mRebornBtn_CustomButton; } }
    public GameObject ccRestartBtn { get { if (!mRestartBtn) mRestartBtn = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "RestartBtn"); return mRestartBtn; } }
    public CustomButton ccRestartBtn_CustomButton { get { if (mRestartBtn_CustomButton == null) mRestartBtn_CustomButton = ccRestartBtn.GetComponent<CustomButton>(); return mRestartBtn_CustomButton; } }

    private int mCharacterIndex;
    private int mPreCharacterIndex;
    private int mRebornKnife;
    private Action<int> mReborn;
    private Action mRestart;

    public static DieLayer Create(Transform parent, int charIndex, int preCharIndex, Action<int> reborn, Action restart)
    {
        GameObject go = YHUtils.Instantiate("UI/Prefabs/GameScene/DieLayer", parent);
        DieLayer layer = go.AddComponent<DieLayer>();
        layer.mCharacterIndex = charIndex;
        layer.mPreCharacterIndex = preCharIndex;
        layer.mReborn = reborn;
        layer.mRestart = restart;
        layer.UpdatePanel();
        return layer;
    }

    private void UpdatePanel()
    {
        // The global value is cast to int, which drops any fraction: 2.9 gives 2.
        mRebornKnife = (int)GlobalTemplate.Tem("RebornKnife").value;
        // The label shows "x" before the count, for example "x3".
        ccKnifeLabel_Text.text = string.Format("x{0}", mRebornKnife);
        ccRebornBtn.SetActive(CanShowRewardAds(GameManager.eAdsTag.ad_reward_game_continue));
        ccRebornBtn_CustomButton.onClick = OnRebornBtnClicked;
        ccRestartBtn_CustomButton.onClick = OnRestartBtnClicked;
    }

    private void OnRebornBtnClicked()
    {
        ShowRewardAds(GameManager.eAdsTag.ad_reward_game_continue, () =>
        {
            // The counter rises before the event is built, so a count of 0 is reported as 1 on the
            // first reborn.
            GameManager.getInstance().mRebornCount++;
            SendRebornEvent();
            // Close comes before the callback, so both buttons are off by the time play resumes
            // with the knives.
            Close();
            mReborn(mRebornKnife);
        });
    }

    private void OnRestartBtnClicked()
    {
        // Restart uses the same order: the buttons shut first, then the caller leaves the level.
        Close();
        mRestart();
    }

    private void Close()
    {
        // Both buttons are disabled before the panel closes, so a tap during the close sends
        // nothing.
        ccRebornBtn_CustomButton.setEnable(false);
        ccRestartBtn_CustomButton.setEnable(false);
        ClosePanel();
    }

    private void SendRebornEvent()
    {
        Dictionary<string, object> eventData = new Dictionary<string, object>();
        // id is the character now in play and preId the one passed in as previous; both come from
        // Create's caller.
        eventData["id"] = mCharacterIndex;
        eventData["preId"] = mPreCharacterIndex;
        eventData["rebornCount"] = GameManager.getInstance().mRebornCount;
        GameManager.getInstance().Track("UEvent_reborn", eventData, null);
    }
}
