// STAND-IN: on the phone, YHApplicationAndroidImp bridges to the native ad, purchase, analytics,
// notification and store SDKs. None of them is here. This plain stand-in never has an ad ready,
// completes every show call at once without a reward, answers every purchase unpaid and every
// restore with nothing, and writes the other calls to Debug.Log. Only a test's own call may set
// TestPurchaseSucceeds: it is internal, and only the Game.Tests assembly sees it.
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Answers each platform call with a fixed value, a Debug.Log line or an immediate callback. The
/// overloads without a tag pass an empty tag, the one-argument ShowBanner passes the tag "banner",
/// and the wait time for rewards is dropped, so each family of calls ends in one tagged method.
/// ShowBanner logs only while AdsDisable is false. A paid IapBuy passes the product id back with an
/// empty third argument, while an unpaid one passes two nulls.
/// </summary>
public class YHApplicationAndroidImp : YHApplication
{
    /// <summary>
    /// Test switch: when a test sets it, IapBuy reports the product as paid.
    /// </summary>
    internal static bool TestPurchaseSucceeds = false;

    public override void ManuallyInitializeAds(AdsType adsType)
    {
        Debug.Log("ManuallyInitializeAds: " + adsType);
    }

    public override void ShowAdDebugger()
    {
        Debug.Log("ShowAdDebugger");
    }

    public override bool IsNativeAdReady()
    {
        return false;
    }

    public override void HideNativeAd()
    {
        Debug.Log("HideNativeAd");
    }

    public override void ShowNativeAd(int pixelY)
    {
        Debug.Log("ShowNativeAd: " + pixelY);
    }

    public override void ShowBanner(bool isTop, string tag)
    {
        if (!AdsDisable)
        {
            Debug.Log("ShowBanner: " + tag);
        }
    }

    public override void ShowBanner(bool isTop)
    {
        ShowBanner(isTop, "banner");
    }

    public override void HideBanner()
    {
        Debug.Log("HideBanner");
    }

    public override bool IsBannerVisible()
    {
        return false;
    }

    public override int GetBannerHeight()
    {
        return 0;
    }

    public override void ShowInterstitialAd(Action completed)
    {
        ShowInterstitialAdForTag("", completed);
    }

    public override void ShowInterstitialAd()
    {
        ShowInterstitialAdForTag("", null);
    }

    public override void ShowInterstitialAdForTag(string tag, Action completed)
    {
        Debug.Log("ShowInterstitialAd: " + tag);
        if (completed != null)
        {
            completed();
        }
    }

    public override void ShowInterstitialAdForTag(string tag)
    {
        ShowInterstitialAdForTag(tag, null);
    }

    public override bool IsInterstitialAdAvailable()
    {
        return false;
    }

    public override bool IsInterstitialAdAvailableForTag(string tag)
    {
        return false;
    }

    public override bool IsIncentivizedAdAvailable()
    {
        return false;
    }

    public override bool IsIncentivizedAdAvailableForTag(string tag)
    {
        return false;
    }

    public override void ShowIncentivizedAd(Action<bool> completed, float maxWaitingtimeForRewards)
    {
        ShowIncentivizedAdForTag("", completed);
    }

    public override void ShowIncentivizedAd(Action<bool> completed)
    {
        ShowIncentivizedAdForTag("", completed);
    }

    public override void ShowIncentivizedAdForTag(string tag, Action<bool> completed, float maxWaitingtimeForRewards)
    {
        ShowIncentivizedAdForTag(tag, completed);
    }

    public override void ShowIncentivizedAdForTag(string tag, Action<bool> completed)
    {
        Debug.Log("ShowIncentivizedAd: " + tag);
        if (completed != null)
        {
            completed(false);
        }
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
        Debug.Log("TapticImpact: " + tapticImpactType);
    }

    public override void Share(string text, string imagePath)
    {
        Debug.Log("Share: " + text + " " + imagePath);
    }

    public override void IapBuy(string productIdentifier, Action<bool, string, string> callback)
    {
        Debug.Log("IapBuy: " + productIdentifier);
        if (callback != null)
        {
            if (TestPurchaseSucceeds)
            {
                callback(true, productIdentifier, "");
            }
            else
            {
                callback(false, null, null);
            }
        }
    }

    public override void IapRestore(Action<List<string>, List<string>> callback)
    {
        Debug.Log("IapRestore");
        if (callback != null)
        {
            callback(new List<string>(), new List<string>());
        }
    }

    public override bool IapCanBuy()
    {
        return false;
    }

    public override void SyncNetIapProducts()
    {
        Debug.Log("SyncNetIapProducts");
    }

    public override Channel channel => Channel.google_play;

    public override string appTag => "";

    public override string udid => SystemInfo.deviceUniqueIdentifier;

    public override void WriteText2Pasteboard(string text)
    {
        Debug.Log("WriteText2Pasteboard: " + text);
    }

    public override void AnalyticsCustom(string eventName, Dictionary<string, object> parameters)
    {
        Debug.Log("AnalyticsCustom: " + eventName + " " + string.Join(", ", parameters));
    }

    public override void AnalyticsCustom(string eventName, string key, object value)
    {
        Debug.Log("AnalyticsCustom: " + eventName + " " + key + "=" + value);
    }

    public override void AnalyticsCustom(string eventName)
    {
        Debug.Log("AnalyticsCustom: " + eventName);
    }

    public override void AnalyticsCustomSingleParam(string eventName, object parameter)
    {
        Debug.Log("AnalyticsCustom: " + eventName + " " + parameter);
    }

    public override void AnalyticsCustomWithEventToken(string eventName, string eventToken)
    {
        Debug.Log("AnalyticsCustom: " + eventName + " token " + eventToken);
    }

    public override void RegisterLocalNotification()
    {
        Debug.Log("RegisterLocalNotification");
    }

    public override void AddLocalNotification(string notifiText, float waitSecond)
    {
        Debug.Log("AddLocalNotification: " + notifiText + " in " + waitSecond + "s");
    }

    public override void ClearAllLocalNotifications()
    {
        Debug.Log("ClearAllLocalNotifications");
    }

    public override void SendEmail(string subject, string recipients, string emailBody)
    {
        Debug.Log("SendEmail: " + subject + " to " + recipients);
    }

    public override void SetKeyValue2NativeCode(string key, string value)
    {
        Debug.Log("SetKeyValue2NativeCode: " + key + "=" + value);
    }
}
