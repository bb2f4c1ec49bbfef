/*
 * Checks the purchase, restore, analytics and ads calls that the game manager and the standalone
 * application make, reading the results from the log and PlayerPrefs. Purchases fail unless
 * TestPurchaseSucceeds is set.
 */
using UnityEngine;
using Xunit;

public class PlatformTests : GameTest
{
    static GameManager GM => GameManager.getInstance();
    int mCalls;

    [Fact]
    public void RemoveAdsStaysUnpaidAndKeepsAds()
    {
        // The base setup leaves purchases failing, so the callback never runs and ads stay on.
        GM.RemoveAds(() => mCalls++);
        Assert.Contains("IapBuy: noads", Logs);
        Assert.False(GameApplication.Instance.AdsDisable);
        Assert.Equal(0, mCalls);
        Assert.Contains("[result, False]", Assert.Single(Events("UEvent_NoAds")));
    }

    [Fact]
    public void APaidRemoveAdsDisablesAdsForGood()
    {
        YHApplicationAndroidImp.TestPurchaseSucceeds = true;
        GM.RemoveAds(() => mCalls++);
        Assert.Equal(1, mCalls);
        Assert.Contains("[result, True]", Assert.Single(Events("UEvent_NoAds")));
        // After Clear the disabled ads are read back. A second RemoveAds makes no new purchase,
        // and no banner is shown.
        GameManager.Clear();
        Assert.True(GameApplication.Instance.AdsDisable);
        GM.RemoveAds(() => mCalls++);
        Assert.Single(Logs.FindAll(l => l.StartsWith("IapBuy")));
        GM.SetLevelIndex(2);
        GM.ShowBanner();
        Assert.DoesNotContain("ShowBanner: banner", Logs);
    }

    [Fact]
    public void RestoreWithNothingToRestoreKeepsAds()
    {
        GM.Restore(() => mCalls++);
        Assert.Equal(0, mCalls);
        Assert.False(GameApplication.Instance.AdsDisable);
        Assert.Contains("[result, False]", Assert.Single(Events("UEvent_Restore")));
    }

    [Fact]
    public void GameManagerCallsReachThePlatform()
    {
        GM.NextLevel();
        // NextLevel from level 1 reports both levels to native code.
        Assert.Equal(new[] { "SetKeyValue2NativeCode: play_lev=1", "SetKeyValue2NativeCode: play_lev=2" }, Logs.FindAll(l => l.Contains("play_lev")));
        GM.Track("UEvent_Test", "k", 7);
        // Every tracked event carries the level, its name, the ABTestManager value and an app tag
        // after its own pairs.
        Assert.Equal("AnalyticsCustom: UEvent_Test [k, 7], [level, 2], [level_name, 2], [ABT, " + ABTestManager.Get() + "], [AppTag, ]", Assert.Single(Events("UEvent_Test")));
        // A null key switches the call to the token form.
        GM.Track("UEvent_Token", null, "tok");
        Assert.Contains("AnalyticsCustom: UEvent_Token token tok", Logs);
    }

    [Fact]
    public void StandaloneIapBuyStoresTheProductOnlyWithACallback()
    {
        var app = new YHApplicationStandaloneImp();
        // Without a callback, no purchase is stored.
        app.IapBuy("noads", null);
        Assert.False(PlayerPrefs.HasKey("noads"));
        app.IapBuy("noads", (paid, id, receipt) => { Assert.True(paid); Assert.Equal("noads", id); mCalls++; });
        Assert.Equal((1, 1), (mCalls, PlayerPrefs.GetInt("noads")));
    }

    [Fact]
    public void StandaloneChannelComesFromPlayerPrefs()
    {
        var app = new YHApplicationStandaloneImp();
        Assert.Equal(YHApplication.Channel.ios_appstore, app.channel);
        PlayerPrefs.SetString("channel", "google_play");
        Assert.Equal(YHApplication.Channel.google_play, app.channel);
    }

    [Fact]
    public void StandaloneAdsStopWhenAdsAreDisabled()
    {
        var app = new YHApplicationStandaloneImp();
        app.DisableAds();
        // Seeding fixes any random rolls the checks make, and across eight rounds none of them
        // reports an ad or a banner.
        Random.InitState(1);
        for (int i = 0; i < 8; i++)
        {
            Assert.False(app.IsInterstitialAdAvailable() || app.IsNativeAdReady() || app.IsBannerVisible());
        }
        app.ShowBanner(false);
        Assert.DoesNotContain("ShowBanner", Logs);
    }
}
