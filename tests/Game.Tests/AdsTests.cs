/*
 * Drives GameManager's interstitial, native, reward and banner checks against its ads JSON
 * (mAdsJson) and reads back the analytics events and log lines they leave. Each interstitial
 * request, shown or blocked, calls its callback once and sends one ohayoo_game_show_end event
 * whose result tells how it ended. Only a request that passes every check also sends
 * ohayoo_game_show. Tests change the JSON entries, the level index, the cooldown or the disabled
 * flag one at a time, so that a single check trips.
 */
using LitJson;
using Xunit;
using static GameManager;

public class AdsTests : GameTest
{
    static GameManager GM => GameManager.getInstance();
    int mCalls;

    /// <summary>
    /// Shows one interstitial, checks that its callback ran exactly once before the call returned,
    /// and hands back the text of the single end event. mCalls starts at 0 in every case because
    /// xUnit builds a new instance per test.
    /// </summary>
    string ShowInterstitial(eAdsTag tag = eAdsTag.inter_end)
    {
        GM.ShowInterstitial(tag, () => mCalls++);
        Assert.Equal(1, mCalls);
        return Assert.Single(Events("ohayoo_game_show_end"));
    }

    [Fact]
    public void AnOpenInterstitialIsTrackedAndAsksThePlatform()
    {
        GM.SetLevelIndex(2);
        // An allowed request still ends with result failed here; its show event records the
        // placement and its position type.
        Assert.Contains("[result, failed]", ShowInterstitial(eAdsTag.inter_die));
        Assert.Contains("[ad_type, inter], [rit_id, INTERSTITIAL_RIT_ID], [ad_position, inter_die], [ad_position_type, 重玩]", Assert.Single(Events("ohayoo_game_show")));
        // The request also passes a scene number for inter_die to the platform, which shows up in
        // the log.
        Assert.Contains("SetKeyValue2NativeCode: rit_scene_describe=4", Logs);
        // A second request right after the first is tracked as well.
        GM.ShowInterstitial(eAdsTag.inter_end, () => mCalls++);
        Assert.Equal(2, Events("ohayoo_game_show").Count);
    }

    [Theory]
    [InlineData("state", "failed")]
    [InlineData("open_level", "failed")]
    [InlineData("cooldown", "cd")]
    [InlineData("AdsDisable", "failed")]
    public void EachBlockSendsOneEndEventAndStillCallsBack(string block, string result)
    {
        // Level 2 passes every gate, and each case then closes exactly one: state 0, level 1 below
        // open_level, a fresh cooldown (the only block reported as cd), or disabled ads.
        GM.SetLevelIndex(2);
        if (block == "state") GM.mAdsJson["ad_inter"]["state"] = 0;
        if (block == "open_level") GM.SetLevelIndex(1);
        if (block == "cooldown") GM.SetInterstitialAdsNextCD("ad_inter");
        if (block == "AdsDisable") GameApplication.Instance.DisableAds();
        Assert.Contains("[result, " + result + "]", ShowInterstitial());
        Assert.Empty(Events("ohayoo_game_show"));
    }

    [Fact]
    public void TheCooldownEndsAfterItsInterval()
    {
        GM.SetLevelIndex(2);
        // With an interval of 0, the cooldown set next is already over, so the request is shown.
        GM.mAdsJson["ad_inter"]["interval"] = 0;
        GM.SetInterstitialAdsNextCD("ad_inter");
        Assert.Contains("[result, failed]", ShowInterstitial());
        Assert.Single(Events("ohayoo_game_show"));
    }

    [Fact]
    public void TheABPlacementIsUsedOnlyWhenConfiguredAndSharesTheDefaultCooldown()
    {
        GM.SetLevelIndex(2);
        // The A/B placement name is ad_inter plus the test group, and it is chosen only once the
        // JSON holds an entry under that name.
        string ab = "ad_inter_" + ABTestManager.Get();
        Assert.Equal("ad_inter", GM.GetInterstitialAdsNameWithABT());
        GM.mAdsJson[ab] = JsonMapper.ToObject("{\"state\":1,\"open_level\":3,\"interval\":30}");
        Assert.Equal(ab, GM.GetInterstitialAdsNameWithABT());
        // The A/B entry's own open_level of 3 blocks level 2, giving result failed.
        Assert.Contains("[result, failed]", ShowInterstitial());
        GM.SetLevelIndex(3);
        // At level 3 the A/B entry would pass, but a cooldown set on ad_inter blocks it, so the
        // two names share one cooldown. The check itself sends the second end event, with result
        // cd.
        GM.SetInterstitialAdsNextCD("ad_inter");
        Assert.False(GM.GetCanInterstitialAds(eAdsTag.inter_end, ab, "ad_inter"));
        Assert.Contains("[result, cd]", Events("ohayoo_game_show_end")[1]);
    }

    [Fact]
    public void NativeAndRewardPlacementsFollowTheirEntries()
    {
        // Before the level is raised, native ads are refused while the continue reward is allowed.
        Assert.False(GM.GetCanNativeAds(eAdsTag.none));
        Assert.True(GM.GetCanRewardAds(eAdsTag.ad_reward_game_continue));
        GM.SetLevelIndex(2);
        Assert.True(GM.GetCanNativeAds(eAdsTag.none));
        // After HideNativeAd the native placement is refused again.
        GM.HideNativeAd();
        Assert.False(GM.GetCanNativeAds(eAdsTag.none));
        GM.mAdsJson["ad_reward_game_key"]["state"] = 0;
        Assert.False(GM.GetCanRewardAds(eAdsTag.ad_reward_game_key));
    }

    [Fact]
    public void UnconfiguredNativeAndRewardPlacementsFallBackToDefaultAuthority()
    {
        GM.SetLevelIndex(2);
        // With no entries at all, each check returns its second argument, which is false when
        // omitted.
        GM.mAdsJson = JsonMapper.ToObject("{}");
        Assert.False(GM.GetCanNativeAds(eAdsTag.none));
        Assert.True(GM.GetCanNativeAds(eAdsTag.none, true));
        Assert.False(GM.GetCanRewardAds(eAdsTag.ad_reward_game_cash));
        Assert.True(GM.GetCanRewardAds(eAdsTag.ad_reward_game_cash, true));
    }

    [Theory]
    [InlineData(1, false)]
    [InlineData(2, true)]
    public void TheBannerShowsFromItsOpenLevel(int level, bool shown)
    {
        // Level 1 gets no banner. From level 2 the banner is hidden first and then shown with the
        // tag banner. When nothing is shown, the ShowBanner line's IndexOf is -1, so the order
        // check is false too.
        GM.SetLevelIndex(level);
        GM.ShowBanner();
        Assert.Equal(shown, Logs.Contains("ShowBanner: banner"));
        Assert.Equal(shown, Logs.IndexOf("HideBanner") >= 0 && Logs.IndexOf("HideBanner") < Logs.IndexOf("ShowBanner: banner"));
    }
}
