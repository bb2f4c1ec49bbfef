using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The level reward. Claim adds the cash and closes with false; the rewarded button, shown only
/// when its placement is on and an ad is ready, adds AdsMultiple times the cash and closes with true.
/// </summary>
public class FinishLayer : PopupPanel
{
    private const int AdsMultiple = 3;

    private GameObject mCashLabel;
    private Text mCashLabel_Text;
    private GameObject mAdsCashLabel;
    private Text mAdsCashLabel_Text;
    private GameObject mClaimBtn;
    private CustomButton mClaimBtn_CustomButton;
    private GameObject mAdsBtn;
    private CustomButton mAdsBtn_CustomButton;

    public GameObject ccCashLabel { get { if (!mCashLabel) mCashLabel = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "CashLabel"); return mCashLabel; } }
    public Text ccCashLabel_Text { get { if (mCashLabel_Text == null) mCashLabel_Text = ccCashLabel.GetComponent<Text>(); return mCashLabel_Text; } }
    public GameObject ccAdsCashLabel { get { if (!mAdsCashLabel) mAdsCashLabel = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "AdsCashLabel"); return mAdsCashLabel; } }
    public Text ccAdsCashLabel_Text { get { if (mAdsCashLabel_Text == null) mAdsCashLabel_Text = ccAdsCashLabel.GetComponent<Text>(); return mAdsCashLabel_Text; } }
    public GameObject ccClaimBtn { get { if (!mClaimBtn) mClaimBtn = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "ClaimBtn"); return mClaimBtn; } }
    public CustomButton ccClaimBtn_CustomButton { get { if (mClaimBtn_CustomButton == null) mClaimBtn_CustomButton = ccClaimBtn.GetComponent<CustomButton>(); return mClaimBtn_CustomButton; } }
    public GameObject ccAdsBtn { get { if (!mAdsBtn) mAdsBtn = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "AdsBtn"); return mAdsBtn; } }
    public CustomButton ccAdsBtn_CustomButton { get { if (mAdsBtn_CustomButton == null) mAdsBtn_CustomButton = ccAdsBtn.GetComponent<CustomButton>(); return mAdsBtn_CustomButton; } }

    private int mCash;
    private Action<bool> mOnClose;

    public static FinishLayer Create(Transform parent, int cash, Action<bool> onClose)
    {
        GameObject go = YHUtils.Instantiate("UI/Prefabs/GameScene/FinishLayer", parent);
        FinishLayer layer = go.AddComponent<FinishLayer>();
        layer.mCash = cash;
        layer.mOnClose = onClose;
        layer.UpdatePanel();
        return layer;
    }

    private void UpdatePanel()
    {
        ccCashLabel_Text.text = KMHelper.KM(mCash);
        ccAdsCashLabel_Text.text = KMHelper.KM(mCash * AdsMultiple);
        ccAdsBtn.SetActive(CanShowRewardAds(GameManager.eAdsTag.ad_reward_game_finishCash));
        ccClaimBtn_CustomButton.onClick = OnClaimBtnClicked;
        ccAdsBtn_CustomButton.onClick = OnAdsBtnClicked;
    }

    private void OnClaimBtnClicked()
    {
        GameManager.getInstance().AddCashCount(mCash, "finish");
        Close(false);
    }

    private void OnAdsBtnClicked()
    {
        // An ad that does not pay out leaves the layer open, so the plain claim is still there.
        ShowRewardAds(GameManager.eAdsTag.ad_reward_game_finishCash, () =>
        {
            GameManager.getInstance().AddCashCount(mCash * AdsMultiple, "finishAds");
            Close(true);
        });
    }

    private void Close(bool watchedRewardAds)
    {
        // Both buttons are switched off, so a second tap during the fade adds nothing.
        ccClaimBtn_CustomButton.setEnable(false);
        ccAdsBtn_CustomButton.setEnable(false);
        ClosePanel();
        mOnClose(watchedRewardAds);
    }
}
