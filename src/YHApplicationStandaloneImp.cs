/*
 * Stands in for the native platform layer of YHApplication with local stubs for ads, purchases,
 * rating, sharing, analytics and notifications. Ad availability checks return a coin flip from
 * UnityEngine.Random, and all but the incentivized checks are gated by AdsDisable. Show calls
 * invoke their callbacks at once with success. Purchases store a flag in PlayerPrefs under the
 * product id, and channel and app tag are also read from PlayerPrefs. Most other calls only log or
 * do nothing.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class YHApplicationStandaloneImp : YHApplication
{
    public override void ManuallyInitializeAds(AdsType adsType)
    {
        Debug.Log(string.Format("手动初始化广告: {0}", adsType.ToString()));
    }

    public override void ShowAdDebugger()
    {
        Debug.Log("显示广告调试框!");
    }

    public override bool IsNativeAdReady()
    {
        // The int overload of Random.Range excludes its upper bound, so this yields 0 or 1, giving
        // a 50% chance of true whenever ads are enabled.
        return !AdsDisable && UnityEngine.Random.Range(0, 2) == 0;
    }

    public override void HideNativeAd()
    {
    }

    public override void ShowNativeAd(int pixelY)
    {
    }

    /// <summary>
    /// The tag is ignored, and nothing is logged while AdsDisable is set.
    /// </summary>
    public override void ShowBanner(bool isTop, String tag)
    {
        if (!AdsDisable)
        {
            Debug.Log("ShowBanner");
        }
    }

    /// <summary>
    /// Passes the fixed tag "banner" to the two-argument overload.
    /// </summary>
    public override void ShowBanner(bool isTop)
    {
        ShowBanner(isTop, "banner");
    }

    public override void HideBanner()
    {
        // Logs even when AdsDisable is set, unlike ShowBanner.
        Debug.Log("HideBanner");
    }

    public override bool IsBannerVisible()
    {
        // Visibility depends on AdsDisable alone, not on earlier ShowBanner or HideBanner calls.
        return !AdsDisable;
    }

    public override int GetBannerHeight()
    {
        // Returns a fixed value rather than a measured banner height.
        return 100;
    }


    /// <summary>
    /// The callback runs synchronously before the log line, so callers see completion inside this
    /// call, and AdsDisable is not checked here.
    /// </summary>
    public override void ShowInterstitialAd(Action completed)
    {
        if (completed != null)
        {
            completed();
        }
        Debug.Log("ShowInterstitialAd");
    }

    /// <summary>
    /// Because availability is a fresh coin flip, about half of these calls do nothing.
    /// </summary>
    public override void ShowInterstitialAd()
    {
        if (IsInterstitialAdAvailable())
        {
            ShowInterstitialAd(null);
        }
    }

    public override void ShowInterstitialAdForTag(String tag, Action completed)
    {
        if (completed != null)
        {
            completed();
        }
        Debug.Log("ShowInterstitialAd:"+tag);
    }

    /// <summary>
    /// The tag is checked by its own coin flip, independent of the untagged check.
    /// </summary>
    public override void ShowInterstitialAdForTag(String tag)
    {
        if (IsInterstitialAdAvailableForTag(tag))
        {
            ShowInterstitialAdForTag(tag, null);
        }
    }

    public override bool IsInterstitialAdAvailable()
    {
        return !AdsDisable && UnityEngine.Random.Range(0, 2) == 0;
    }

    public override bool IsInterstitialAdAvailableForTag(String tag)
    {
        return !AdsDisable && UnityEngine.Random.Range(0, 2) == 0;
    }

    /// <summary>
    /// Unlike the interstitial checks, this ignores AdsDisable.
    /// </summary>
    public override bool IsIncentivizedAdAvailable()
    {
        return UnityEngine.Random.Range(0, 2) == 0;
    }

    public override bool IsIncentivizedAdAvailableForTag(String tag)
    {
        return UnityEngine.Random.Range(0, 2) == 0;
    }

    /// <summary>
    /// Always reports the reward as earned, and maxWaitingtimeForRewards has no effect.
    /// </summary>
    public override void ShowIncentivizedAd(Action<bool> completed, float maxWaitingtimeForRewards)
    {
        if (completed != null)
        {
            completed(true);
        }
        Debug.Log("ShowIncentivizedAd");
    }

    public override void ShowIncentivizedAd(Action<bool> completed)
    {
        if (completed != null)
        {
            completed(true);
        }
        Debug.Log("ShowIncentivizedAd");
    }


    public override void ShowIncentivizedAdForTag(String tag, Action<bool> completed, float maxWaitingtimeForRewards)
    {
        if (completed != null)
        {
            completed(true);
        }
        Debug.Log("ShowIncentivizedAd");
    }


    public override void ShowIncentivizedAdForTag(String tag, Action<bool> completed)
    {
        if (completed != null)
        {
            completed(true);
        }
        Debug.Log("ShowIncentivizedAd");
    }


    public override void QuitApp()
    {
        Debug.Log("QuitApp");
    }

    public override void RateByUrl()
    {
        Debug.Log("RateByUrl");
    }

    public override void RateInGame()
    {
        Debug.Log("RateInGame");
    }

    public override bool CanRateInGame()
    {
        return false;
    }

    public override void TapticImpact(TapticImpactType tapticImpactType)
    {
        //这里,空白的什么也不做
    }

    public override void Share(string text,string imagePath)
    {
        Debug.Log(string.Format("{0} -  {1}", text, imagePath));
    }

    /// <summary>
    /// The PlayerPrefs flag, keyed by productIdentifier with value 1, is written only when a
    /// callback is given. A null callback therefore records no purchase. The third callback
    /// argument is an empty string.
    /// </summary>
    public override void IapBuy(string productIdentifier, Action<bool, string, string> callback)
    {
        if (callback != null)
        {
            PlayerPrefs.SetInt(productIdentifier, 1);
            PlayerPrefs.Save();
            callback(true, productIdentifier, "");
        }
    }

    /// <summary>
    /// Both lists are passed as null rather than empty, so callers must check for null before
    /// iterating.
    /// </summary>
    public override void IapRestore(Action<List<string>, List<string>> callback)
    {
        if (callback != null)
        {
            callback(null,null);
        }
    }

    public override bool IapCanBuy()
    {
        return true;
    }

    public override void SyncNetIapProducts()
    {
    }

    /// <summary>
    /// When the "channel" key is absent, the value falls back to ios_appstore. Enum.Parse throws if
    /// the stored string is not a Channel member name.
    /// </summary>
    public override Channel channel => (Channel)Enum.Parse(typeof(Channel), PlayerPrefs.GetString("channel", Channel.ios_appstore.ToString()));

    /// <summary>
    /// Returns an empty string when no "app_tag" has been stored.
    /// </summary>
    public override String appTag => PlayerPrefs.GetString("app_tag", "");

    public override String udid
    {
        get { return SystemInfo.deviceUniqueIdentifier; }
    }

    public override void WriteText2Pasteboard(string text)
    {
        Debug.Log(string.Format("WriteText2Pasteboard =>text:{0}", text));
    }

    public override void AnalyticsCustom(string eventName, Dictionary<string, object> parameters)
    {
    }

    public override void AnalyticsCustom(string eventName, string key, object value)
    {
    }

    public override void AnalyticsCustom(string eventName)
    {
    }

    public override void AnalyticsCustomSingleParam(string eventName, object parameter)
    {
    }

    public override void AnalyticsCustomWithEventToken(string eventName, string eventToken)
    {
    }

    public override void RegisterLocalNotification()
    {
    }

    public override void AddLocalNotification(string notifiText, float waitSecond)
    {
    }

    public override void ClearAllLocalNotifications()
    {
    }

    public override void SendEmail(string subject, string recipients, string emailBody)
    {
        Debug.Log(string.Format("SendEmail: subject:{0}  recipients:{1} emailBody:{2}",subject,recipients,emailBody));
    }

    /// <summary>
    /// The pair is only logged and not kept, so nothing written here can be read back.
    /// </summary>
    public override void SetKeyValue2NativeCode(string key, string value)
    {
        Debug.Log(string.Format("向原生代码写入 Key:{0} Value:{1}", key, value));
    }
}
