using System;
using System.Collections.Generic;
using LitJson;
using UnityEngine;

/// <summary>
/// Base of the platform bridges (YHApplicationAndroidImp on the phone, YHApplicationStandaloneImp
/// off-device): ads, in-app purchase, analytics, notifications and store calls. The settings that
/// must outlast a session (bought "remove ads", vibration on or off) are kept in PlayerPrefs.
/// </summary>
public abstract class YHApplication
{
    public enum TapticImpactType { Light, Medium, Heavy }
    public enum AdsType { }
    public enum Channel { ios_appstore, google_play }

    public class IapProduct
    {
        public string productId;
    }

    /// <summary>
    /// The products the game sells; [0] is "remove ads".
    /// </summary>
    public IapProduct[] IapProdcuts;

    /// <summary>
    /// The remote parameters the platform has received; null until it sets them.
    /// </summary>
    protected JsonData mRemoteOriginalJsonData;

    public JsonData GetRemoteOriginalJsonData()
    {
        return mRemoteOriginalJsonData;
    }

    public bool AdsDisable
    {
        get { return PlayerPrefs.GetInt("YHApplication_AdsDisable", 0) == 1; }
    }

    public void DisableAds()
    {
        PlayerPrefs.SetInt("YHApplication_AdsDisable", 1);
        PlayerPrefs.Save();
    }

    /// <summary>
    /// The vibration setting; on until the player switches it off.
    /// </summary>
    public bool IsTapticImpactOpened
    {
        get { return PlayerPrefs.GetInt("YHApplication_TapticImpactOpened", 1) == 1; }
        set
        {
            PlayerPrefs.SetInt("YHApplication_TapticImpactOpened", value ? 1 : 0);
            PlayerPrefs.Save();
        }
    }

    public abstract void ManuallyInitializeAds(AdsType adsType);
    public abstract void ShowAdDebugger();
    public abstract bool IsNativeAdReady();
    public abstract void HideNativeAd();
    public abstract void ShowNativeAd(int pixelY);
    public abstract void ShowBanner(bool isTop, string tag);
    public abstract void ShowBanner(bool isTop);
    public abstract void HideBanner();
    public abstract bool IsBannerVisible();
    public abstract int GetBannerHeight();
    public abstract void ShowInterstitialAd(Action completed);
    public abstract void ShowInterstitialAd();
    public abstract void ShowInterstitialAdForTag(string tag, Action completed);
    public abstract void ShowInterstitialAdForTag(string tag);
    public abstract bool IsInterstitialAdAvailable();
    public abstract bool IsInterstitialAdAvailableForTag(string tag);
    public abstract bool IsIncentivizedAdAvailable();
    public abstract bool IsIncentivizedAdAvailableForTag(string tag);
    public abstract void ShowIncentivizedAd(Action<bool> completed, float maxWaitingtimeForRewards);
    public abstract void ShowIncentivizedAd(Action<bool> completed);
    public abstract void ShowIncentivizedAdForTag(string tag, Action<bool> completed, float maxWaitingtimeForRewards);
    public abstract void ShowIncentivizedAdForTag(string tag, Action<bool> completed);
    public abstract void QuitApp();
    public abstract void RateByUrl();
    public abstract void RateInGame();
    public abstract bool CanRateInGame();
    public abstract void TapticImpact(TapticImpactType tapticImpactType);
    public abstract void Share(string text, string imagePath);
    /// <summary>
    /// callback(paid, productId, receipt).
    /// </summary>
    public abstract void IapBuy(string productIdentifier, Action<bool, string, string> callback);
    /// <summary>
    /// callback(restored product ids, receipts).
    /// </summary>
    public abstract void IapRestore(Action<List<string>, List<string>> callback);
    public abstract bool IapCanBuy();
    public abstract void SyncNetIapProducts();
    public abstract Channel channel { get; }
    public abstract string appTag { get; }
    public abstract string udid { get; }
    public abstract void WriteText2Pasteboard(string text);
    public abstract void AnalyticsCustom(string eventName, Dictionary<string, object> parameters);
    public abstract void AnalyticsCustom(string eventName, string key, object value);
    public abstract void AnalyticsCustom(string eventName);
    public abstract void AnalyticsCustomSingleParam(string eventName, object parameter);
    public abstract void AnalyticsCustomWithEventToken(string eventName, string eventToken);
    public abstract void RegisterLocalNotification();
    public abstract void AddLocalNotification(string notifiText, float waitSecond);
    public abstract void ClearAllLocalNotifications();
    public abstract void SendEmail(string subject, string recipients, string emailBody);
    public abstract void SetKeyValue2NativeCode(string key, string value);
}
