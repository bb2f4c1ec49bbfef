using DG.Tweening;
using UnityEngine;

/// <summary>
/// Base of the pop-up layers. The panel fades with a CanvasGroup on its root (added when the prefab
/// has none). All its tweens run on unscaled time, since pop-ups also open while the game is paused.
/// </summary>
public class PopupPanel : MonoBehaviour
{
    public enum ShowAction
    {
        eNormalFade,
        eFadeAndScale
    }

    private ShowAction mShowAction = ShowAction.eNormalFade;
    private CanvasGroup mCanvasGroup;

    /// <summary>
    /// Shows the panel after delay (fade in, plus a grow from half size for eFadeAndScale), or hides
    /// it the same way and destroys it once the fade has ended.
    /// </summary>
    public void doPanelClickedAction(ShowAction action, bool isShow, float delay)
    {
        mShowAction = action;
        if (!mCanvasGroup)
        {
            mCanvasGroup = GetComponent<CanvasGroup>();
            if (!mCanvasGroup) mCanvasGroup = gameObject.AddComponent<CanvasGroup>();
        }
        // A hide that starts while the show is still running replaces it.
        DOTween.Kill(this);
        if (isShow)
        {
            mCanvasGroup.alpha = 0f;
            mCanvasGroup.DOFade(1f, 0.3f).SetDelay(delay).SetUpdate(true).SetId(this);
            if (action == ShowAction.eFadeAndScale)
            {
                transform.localScale = Vector3.one * 0.5f;
                transform.DOScale(Vector3.one, 0.3f).SetEase(Ease.OutBack).SetDelay(delay).SetUpdate(true).SetId(this);
            }
        }
        else
        {
            if (action == ShowAction.eFadeAndScale)
            {
                transform.DOScale(Vector3.one * 0.5f, 0.2f).SetEase(Ease.InBack).SetDelay(delay).SetUpdate(true).SetId(this);
            }
            mCanvasGroup.DOFade(0f, 0.2f).SetDelay(delay).SetUpdate(true).SetId(this).OnComplete(() =>
            {
                Destroy(gameObject);
            });
        }
    }

    /// <summary>
    /// Hides with the animation the panel was last shown with.
    /// </summary>
    protected void ClosePanel()
    {
        doPanelClickedAction(mShowAction, false, 0f);
    }

    /// <summary>
    /// The rewarded button of a layer shows only when its placement is on and an ad is ready.
    /// </summary>
    protected static bool CanShowRewardAds(GameManager.eAdsTag adsTag)
    {
        return GameManager.getInstance().GetCanRewardAds(adsTag) && GameApplication.Instance.IsIncentivizedAdAvailable();
    }

    /// <summary>
    /// Plays a rewarded ad for adsTag with the usual ad events; onReward runs only when the ad
    /// paid out.
    /// </summary>
    protected static void ShowRewardAds(GameManager.eAdsTag adsTag, System.Action onReward)
    {
        GameManager.getInstance().TrackAdButtonClick(adsTag);
        GameManager.getInstance().TrackAdShow(adsTag);
        GameApplication.Instance.ShowIncentivizedAd((bool success) =>
        {
            GameManager.getInstance().TrackAdShowEnd(adsTag, success ? "success" : "failed");
            if (success)
            {
                onReward();
            }
        });
    }
}
