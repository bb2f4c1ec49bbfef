/*
 * Create builds the pop-up from its prefab, stores the caller's context, shows the cash through
 * KMHelper.KM and wires both buttons. The cc properties find each child by name on first use and
 * cache it. The reward runs through PopupPanel's ShowRewardAds, and the tracked event carries the
 * stored from, character index, level and cash.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Cash for a rewarded ad, opened where cash runs short (from tells where, e.g. "character").
/// The ad button shows only when its placement is on and an ad is ready; a paid-out ad adds the
/// cash, closes the layer and calls onDone. The close button just closes.
/// </summary>
public class CashAdsLayer : PopupPanel
{
    private GameObject mCashLabel;
    private Text mCashLabel_Text;
    private GameObject mAdsBtn;
    private CustomButton mAdsBtn_CustomButton;
    private GameObject mCloseBtn;
    private CustomButton mCloseBtn_CustomButton;

    /// <summary>
    /// Each lookup is cached; the Unity null check on the GameObject repeats the search if the
    /// child has been destroyed.
    /// </summary>
    public GameObject ccCashLabel { get { if (!mCashLabel) mCashLabel = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "CashLabel"); return mCashLabel; } }
    public Text ccCashLabel_Text { get { if (mCashLabel_Text == null) mCashLabel_Text = ccCashLabel.GetComponent<Text>(); return mCashLabel_Text; } }
    public GameObject ccAdsBtn { get { if (!mAdsBtn) mAdsBtn = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "AdsBtn"); return mAdsBtn; } }
    public CustomButton ccAdsBtn_CustomButton { get { if (mAdsBtn_CustomButton == null) mAdsBtn_CustomButton = ccAdsBtn.GetComponent<CustomButton>(); return mAdsBtn_CustomButton; } }
    public GameObject ccCloseBtn { get { if (!mCloseBtn) mCloseBtn = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "CloseBtn"); return mCloseBtn; } }
    public CustomButton ccCloseBtn_CustomButton { get { if (mCloseBtn_CustomButton == null) mCloseBtn_CustomButton = ccCloseBtn.GetComponent<CustomButton>(); return mCloseBtn_CustomButton; } }

    private string mFrom;
    private int mCIndex;
    private int mLevel;
    private int mCash;
    private Action mOnDone;

    public static CashAdsLayer Create(Transform parent, string from, int cIndex, int level, int cash, Action onDone)
    {
        GameObject go = YHUtils.Instantiate("UI/Prefabs/Common/CashAdsLayer", parent);
        CashAdsLayer layer = go.AddComponent<CashAdsLayer>();
        layer.mFrom = from;
        layer.mCIndex = cIndex;
        layer.mLevel = level;
        layer.mCash = cash;
        layer.mOnDone = onDone;
        layer.ccCashLabel_Text.text = KMHelper.KM(cash);
        layer.ccAdsBtn.SetActive(CanShowRewardAds(GameManager.eAdsTag.ad_reward_game_cash));
        // onClick is assigned rather than added, so each button has exactly this one handler.
        layer.ccAdsBtn_CustomButton.onClick = layer.OnAdsBtnClicked;
        layer.ccCloseBtn_CustomButton.onClick = layer.Close;
        return layer;
    }

    private void OnAdsBtnClicked()
    {
        ShowRewardAds(GameManager.eAdsTag.ad_reward_game_cash, () =>
        {
            // The source tag is "ads_" plus from, for example "ads_character".
            GameManager.getInstance().AddCashCount(mCash, "ads_" + mFrom);
            SendCashAdsEvent();
            // Close runs before onDone, so both buttons are already off when the caller reacts.
            Close();
            mOnDone();
        });
    }

    private void Close()
    {
        // Both buttons are disabled before the panel closes, so a second tap while it closes sends
        // nothing.
        ccAdsBtn_CustomButton.setEnable(false);
        ccCloseBtn_CustomButton.setEnable(false);
        ClosePanel();
    }

    private void SendCashAdsEvent()
    {
        Dictionary<string, object> eventData = new Dictionary<string, object>();
        eventData["from"] = mFrom;
        eventData["id"] = mCIndex;
        eventData["characterLevel"] = mLevel;
        eventData["cash"] = mCash;
        GameManager.getInstance().Track("UEvent_cashAds", eventData, null);
    }
}
