/*
 * A lazily created singleton that holds run state for the game: the current level, die and finish
 * flags, revive count, time scale, and currency stored in PlayerPrefs. It also loads an ads config
 * JSON, first from Resources and later possibly replaced by remote parameters, and every ad gate
 * reads its state, open_level and interval fields. The active GameScene, EditorScene or
 * CharacterScene registers itself through the setters, and most scene-facing helpers forward to
 * whichever one is set. Analytics calls all go through Track, which stamps level and test-group
 * fields onto each event.
 */
using System.Collections.Generic;
using DG.Tweening;
using LitJson;
using System;
using UnityEngine;

//游戏控制类
public class GameManager
{
    private static GameManager sInstance = null;

    private GameScene mGameScene;
    private EditorScene mEditorScene;
    private CharacterScene mCharacterScene;

    public bool IsGameMode = false;   // 是否游戏模式,否则编辑模式

    /// <summary>
    /// The member names double as keys: GetCanRewardAds looks them up in the ads JSON, and TrackAd
    /// reports them as ad_position.
    /// </summary>
    public enum eAdsTag
    {
        none,
        banner_game,
        inter_end,
        inter_die,
        ad_reward_game_finishCash,
        ad_reward_game_continue,
        ad_reward_game_key,
        ad_reward_game_cash
    }

    // 埋点广告位描述
    public enum eTrack_ad_position_type
    {
        /// <summary>
        /// Numbering starts at 1 so that AdType2Description can subtract 1 to index its five-entry
        /// array, in the same order as these members.
        /// </summary>
        currency = 1,
        revive,
        interend,
        interdie,
        key
    }

    // 获取到的广告信息
    public bool IsGetWWWAdsInfo = false;
    /// <summary>
    /// Filled once by RefreshAdsJson from Resources. RefreshRemoteParams replaces it wholesale, so
    /// after a remote refresh, keys that only the local file had are gone.
    /// </summary>
    public JsonData mAdsJson;
    public bool RemoteParamsIsRefresh = false;//使用过远程参数

    // 获取广告位描述
    public eTrack_ad_position_type AdsTag2AdType(eAdsTag tag)
    {
        // Tags with no case, none and banner_game, fall through to currency.
        eTrack_ad_position_type type = eTrack_ad_position_type.currency;
        switch (tag)
        {
            case eAdsTag.ad_reward_game_cash:
            case eAdsTag.ad_reward_game_finishCash:
                type = eTrack_ad_position_type.currency;
                break;
            case eAdsTag.ad_reward_game_continue:
                type = eTrack_ad_position_type.revive;
                break;
            case eAdsTag.ad_reward_game_key:
                type = eTrack_ad_position_type.key;
                break;
            case eAdsTag.inter_end:
                type = eTrack_ad_position_type.interend;
                break;
            case eAdsTag.inter_die:
                type = eTrack_ad_position_type.interdie;
                break;
        }
        return type;
    }

    // 获取广告位描述
    public string AdType2Description(eTrack_ad_position_type type)
    {
        string[] des = { "货币",
                        "复活",
                        "结束",
                        "重玩",
                        "钥匙"};
        // Example: revive is 2, so it reads des[1], the second entry.
        return des[(int)type - 1];
    }

    // 全局游戏控制变量
    public bool IsFreeAll = false;

    /// <summary>
    /// Loaded from PlayerPrefs "LevelIndex" by InitData, defaulting to 1. It keeps rising past the
    /// number of authored levels; GetFakeLevelIndex maps it back into range.
    /// </summary>
    public int CurrentLevel;         // 当前正常的关卡
    public bool IsDie = false;
    public bool IsFinish = false;

    public bool FB_COUNTYR_IS_CN = false;

    // 全局游戏参数
    public float GC_AdsBtnShowTime;

    // 复活
    public int mRebornCount = 0;

    //*** 游戏内核

    public static GameManager getInstance()
    {
        // The first call builds the instance, reads saved state and loads the ads config. Every
        // later call returns the same object until Clear.
        if (sInstance == null)
        {
            sInstance = new GameManager();
            // 初始化
            sInstance.InitData();

            // 广告信息初始化
            sInstance.RefreshAdsJson();
        }
        return sInstance;
    }

    public static void Clear()
    {
        // Drops the instance so the next getInstance rebuilds it, re-reading PlayerPrefs and the
        // ads file. The static sLastPlayAdsTag is not touched.
        sInstance = null;
    }

    public void RefreshAdsJson()
    {
        // The guard makes the Resources load happen only once. After that, only
        // RefreshRemoteParams changes the config.
        if (mAdsJson == null)
        {
            mAdsJson = JsonMapper.ToObject(Resources.Load<TextAsset>("AdsControl/Ads").text);

            RefreshCloudParams();
        }
    }

    public void RefreshAdsJson(string str)
    {
    }

    public JsonData GetAdsInfo(string name)
    {
        // The JsonData indexer expects the key to be present. GetCanNativeAds and GetCanRewardAds
        // test Keys.Contains first; the other callers do not.
        return mAdsJson[name];
    }

    public bool GetDefaultBool(string key)
    {
        // Returns false when the key is absent, so a missing flag counts as off.
        return mAdsJson.Keys.Contains(key) && (bool)mAdsJson[key];
    }

    //*** 游戏对象

    //init
    private void InitData()
    {
        CurrentLevel = GetLevelIndex();

        GameApplication.Instance.SetKeyValue2NativeCode("play_lev", CurrentLevel.ToString());

        // Only a stored value of exactly 1 turns IsFreeAll on; a missing key defaults to 0.
        IsFreeAll = PlayerPrefs.GetInt("cheatingState", 0) == 1 ? true : false;

        //reset 重置游戏数据
        mRebornCount = 0;
        IsDie = false;
        IsFinish = false;
    }

    //reset 重置游戏数据
    public void ResetGameData(bool resetAll)
    {
        // With resetAll false, the revive count survives, while the die and finish flags are
        // cleared.
        if (resetAll)
        {
            mRebornCount = 0;
        }
        IsDie = false;
        IsFinish = false;
    }

    public void SetGameScene(GameScene gs)
    {
        // The scene registered last decides IsGameMode. SetCharacterScene leaves the mode alone.
        IsGameMode = true;
        mGameScene = gs; 
    }

    public GameScene GetGameScene()
    {
        return mGameScene;
    }

    public void SetEditorScene(EditorScene es)
    {
        IsGameMode = false;
        mEditorScene = es; 
    }

    public EditorScene GetEditorScene()
    {
        return mEditorScene;
    }

    public void SetCharacterScene(CharacterScene cs)
    {
        mCharacterScene = cs;
    }

    public CharacterScene GetCharacterScene()
    {
        return mCharacterScene;
    }

    /// <summary>
    /// 玩家刀子飞出，回到地图
    /// </summary>
    /// <param name="item"></param>
    public void AddKnifeItem2WorldMap(WorldItem item)
    {
        // Unity's overloaded bool makes a destroyed scene count as absent. The game scene wins
        // when both scenes are set.
        if (mGameScene)
        {
            mGameScene.ccMapRoot_GameWorldMap.AddKnifeItem(item);
        }
        else if (mEditorScene)
        {
            mEditorScene.ccMapRoot_GameWorldMap.AddKnifeItem(item);
        }
    }

    public Transform GetMapLevelNode()
    {
        // Needs a registered GameScene; there is no fallback to the editor scene.
        return mGameScene.ccMapRoot_GameWorldMap.LevelNode.transform;
    }

    public int GetLevelIndex()
    {
        return PlayerPrefs.GetInt("LevelIndex", 1);
    }

    public void SetLevelIndex(int idx)
    {
        CurrentLevel = idx;
        // Unlike NextLevel, this does not send play_lev to the native side.
        PlayerPrefs.SetInt("LevelIndex",CurrentLevel);
    }

    public void NextLevel()
    {
        CurrentLevel++;
        GameApplication.Instance.SetKeyValue2NativeCode("play_lev", CurrentLevel.ToString());
        // No PlayerPrefs.Save here, so the write reaches disk whenever Unity next flushes.
        PlayerPrefs.SetInt("LevelIndex", CurrentLevel);
    }

    //一定是读取存储当前关卡
    public int GetFakeLevelIndex()
    {
        int lvIndx = CurrentLevel;
        int maxLvIndx = (int)GlobalTemplate.Tem("MaxLevel").value;

        if (lvIndx > maxLvIndx)
        {
            // Wraps levels past MaxLevel back to 1..MaxLevel. Example with MaxLevel 50: level 120
            // gives 120 % 50 = 20, and level 100 gives 0, which becomes 50.
            lvIndx = lvIndx % maxLvIndx;
            lvIndx = (lvIndx == 0) ? maxLvIndx : lvIndx;
        }
        return lvIndx;
    }

    public LevelTemplate GetCurrentLevelTemplate()
    {
        int lvIndx = GetFakeLevelIndex();

        // D3 pads to three digits, so index 7 looks up "Lv007".
        return LevelTemplate.Tem(string.Format("Lv{0:D3}", lvIndx));
    }
        
    //游戏死亡
    public void GameDie(float delay = 1f)
    {
        // Die and finish exclude each other. Whichever fires first wins, and later calls are
        // ignored until ResetGameData clears both flags.
        if (IsDie || IsFinish) return;
        IsDie = true;

        mGameScene.GameDie(delay);
    }

    //过关
    public void GameFinish(float delay,int knifeCash)
    {
        if (IsFinish || IsDie) return;
        IsFinish = true;

        mGameScene.GameFinish(delay, knifeCash);
    }

    public void GamePause()
    {
        //通知游戏计时器 暂停游戏
        GameTimeManager.getInstance().PauseTimer();
        // Pausing eases timeScale to 0 over 0.15 s instead of setting it at once. GameResume snaps
        // it straight back to 1.
        SlowTime(0.0f, 0.15f);
    }

    public void GameResume()
    {
        GameTimeManager.getInstance().ResumeTimer();
        ResumeTimeScale();
    }

    public void DoRoundCamera(float playTime, float delay = 0f)
    {
        if (mGameScene)
        {
            mGameScene.DoRoundCamera(playTime, delay);
        }
    }

    public void ResumeRoundCamera()
    {
        if (mGameScene)
        {
            mGameScene.ResumeRoundCamera();
        }
    }

    public void PlayCameraEffect()
    {
        mGameScene.PlayCameraEffect();
    }

    public void StopCameraEffect()
    {
        mGameScene.StopCameraEffect();
    }

    [HideInInspector]
    public bool IsSlowTime = false;

    public void SlowTime(float rate = 0.2f, float duration = 0.3f)
    {
        SetTimeScale(rate, duration, 0f);
    }

    public void ResumeTimeScale()
    {
        KillTimeScale();
        // Killing the tween first stops a running SlowTime from overwriting the 1. A killed tween
        // does not run OnComplete, so IsSlowTime is not cleared here.
        Time.timeScale = 1f;
    }

    public void KillTimeScale()
    {
        // Matches the id set in SetTimeScale, so only the time-scale tween is stopped.
        DOTween.Kill("SetTimeScale");
    }

    public void SetTimeScale(float timeScale, float duration = 0.3f, float delay = 0f)
    {
        IsSlowTime = true;
        // Only one time-scale tween runs at a time; a new request replaces the old one mid-way.
        KillTimeScale();
        // SetUpdate(true) runs the tween on unscaled time, so it keeps advancing as timeScale
        // nears 0. Without it, easing toward 0 could stall.
        DOTween.To(() => Time.timeScale, v => Time.timeScale = v, timeScale, duration).SetId("SetTimeScale").SetDelay(delay).SetEase(Ease.Linear).SetUpdate(true).OnComplete(() => {
            IsSlowTime = false;
            SampleSound2D.PlayEffect("9019");
        });
    }

    //货币系统

    public void CheckInitCash()
    {
        // 检查是否需要初始化游戏币
        // 不存在，增加初始游戏币
        if (PlayerPrefs.GetInt("InitedCash", 0) != 1)
        {
            // The InitedCash flag makes this grant happen only once per install. Save forces the
            // flag to disk right away, so a crash cannot repeat the grant.
            int initCount = (int)GlobalTemplate.Tem("InitCash").value;
            AddCashCount(initCount, "initCash");
            PlayerPrefs.SetInt("InitedCash", 1);
            PlayerPrefs.Save();
        }
    }

    public void AddCashCount(int addtion, string source)
    {
        // A negative amount is subtracted and reported with addOrReduce 0.
        int cashCount = GetCashCount();
        // Example: a balance of 100 with addtion -30 stores 70 and tracks addOrReduce 0, change
        // 30, left 70.
        cashCount += addtion;
        SetCashCount(cashCount);

        TrackCurrency("cash", (addtion < 0) ? 0 : 1, Mathf.Abs(addtion), cashCount, source);
    }

    public void SetCashCount(int count)
    {
        PlayerPrefs.SetInt("CashCount", count);
    }

    public int GetCashCount()
    {
        return PlayerPrefs.GetInt("CashCount", 0);
    }

    public void FlyCash(Transform parentTransform)
    {
        // Spawns the cash particle under the given parent. It flies toward the cash display of the
        // game scene, or else the character scene, and is destroyed after 3 s.
        GameObject go = YHUtils.Instantiate("Effect/Currency/cash", parentTransform);
        go.transform.localPosition = Vector3.zero;

        if (mGameScene)
        {
            go.GetComponent<ParticleSystemTarget>().Target = mGameScene.ccCashBgTransform;
        }
        else if (mCharacterScene)
        {
            go.GetComponent<ParticleSystemTarget>().Target = mCharacterScene.ccCashBgTransform;
        }
        go.GetComponent<ParticleSystem>().Play();
        GameObject.Destroy(go, 3f);
    }

    public void ShowCashAddtionAction(int addtion, float duration, float delay)
    {
        // This only animates the number shown by GameScene.RefreshCash; the stored balance is not
        // changed. It reads the stored count when called, so a prior AddCashCount moves the start
        // of the animation too.
        int cur = GetCashCount();
        int targetCash = cur + addtion;
        // SetUpdate(true) lets the count-up play while time is paused or slowed.
        DOTween.To(() => cur, (a) => { cur = a; mGameScene.RefreshCash(cur); }, targetCash, duration).SetUpdate(true).SetEase(Ease.Linear).SetDelay(delay);
    }

    public void ShowDiamondAddtionAction(int addtion, float duration, float delay)
    {

    }

    public void AddDiamondCount(int addtion, string source)
    {
        int diamondCount = GetDiamondCount();
        diamondCount += addtion;
        SetDiamondCount(diamondCount);

        // As with cash, a negative amount is subtracted and reported with addOrReduce 0.
        TrackCurrency("diaomnd", (addtion < 0) ? 0 : 1, Mathf.Abs(addtion), diamondCount, source);
    }

    public void SetDiamondCount(int count)
    {
        PlayerPrefs.SetInt("DiamondCount", count);
    }

    public int GetDiamondCount()
    {
        return PlayerPrefs.GetInt("DiamondCount", 0);
    }

    public void FlyDiamond(Transform parentTransform, bool refreshCount)
    {
    }

    public void FlyDiamondByPos(Transform posTrans, bool refreshCount)
    {
    }

    //撞刀摄像机震动
    public void ShakeCamera()
    {
        // Killing the old shake and zeroing the position first stops overlapping shakes from
        // leaving the camera offset.
        mGameScene.ccShakeCamera_Transform.DOKill();
        mGameScene.ccShakeCamera_Transform.localPosition = Vector3.zero;
        mGameScene.ccShakeCamera_Transform.DOShakePosition(0.1f, 0.1f, 2, 90, false, true).SetEase(Ease.OutElastic);
    }

    public void TapticImpact(YHApplication.TapticImpactType tapticImpactType)
    {

        // When haptics are turned off in GameApplication, the call ends here.
        if (!GameApplication.Instance.IsTapticImpactOpened)
        {
            return;
        }

        switch (tapticImpactType)
        {
            case YHApplication.TapticImpactType.Light:
                break;
            case YHApplication.TapticImpactType.Medium:
                break;
            case YHApplication.TapticImpactType.Heavy:
                break;
        }

        TapticImpactOnAndroid();
    }

    public void TapticImpactOnAndroid()
    {
    }
		
    /// <summary>
    /// 统计事件
    /// </summary>
    /// <param name="eventName"></param>
    /// <param name="parameters">关卡事件必须有 {level, level_name, start_score}</param>
    /// <param name="eventToken">Token自定义事件</param>
    public void Track(string eventName, Dictionary<string, object> parameters, string eventToken = null)
    {
        if (eventToken == null)
        {
            // This writes into the caller's dictionary, overwriting any of these four keys it
            // already had. level and level_name both carry CurrentLevel.
            parameters["level"] = CurrentLevel;
            parameters["level_name"] = CurrentLevel;
            parameters["ABT"] = ABTestManager.abtValue;
            parameters["AppTag"] = GameApplication.Instance.appTag;
            GameApplication.Instance.AnalyticsCustom(eventName, parameters);
        }
        else
        {
            // On the token path, the parameters dictionary is not sent.
            GameApplication.Instance.AnalyticsCustomWithEventToken(eventName, eventToken);
        }
    }

    public void Track(string eventName, string key, object value)
    {
        Track(eventName, new Dictionary<string, object>() {{key, value}}, null);
    }

    public void Track(string eventName)
    {
        Track(eventName, new Dictionary<string, object>());
    }

    public void TrackCurrency(string type, int addOrReduce, int change, int left, string reason)
    {
        Dictionary<string, object> data = new Dictionary<string, object>();
        data["moneytype"] = type;
        data["addorreduce"] = addOrReduce;
        data["mchange"] = change;
        data["moneyleft"] = left;
        data["reason"] = reason;
        // All currency changes, cash or diamond, go out under this one event name. The five fields
        // tell them apart.
        Track("ohayoo_game_moneyflow", data);
    }

    public void RefreshRemoteParams()
    {
        JsonData ret = GameApplication.Instance.GetRemoteOriginalJsonData();

        // A null remote result leaves the current config and RemoteParamsIsRefresh unchanged.
        if (ret != null)
        {
            RemoteParamsIsRefresh = true;

            // 更新广告信息
            mAdsJson = ret;

            // 广告信息初始化
            RefreshCloudParams();
        }
    }

    public void RefreshCloudParams()
    {
        JsonData gameController = null;
        gameController = GetAdsInfo("GameController");
        // Assumes the config has GameController.AdsBtnShowTime in a form float.Parse accepts. Both
        // the local file and any remote replacement must provide it.
        GC_AdsBtnShowTime = float.Parse(gameController["AdsBtnShowTime"].ToString());
    }

    /// <summary>
    /// 横幅
    /// </summary>
    public void ShowBanner()
    {
        bool canShow = true;
        JsonData banner = GetAdsInfo("Banner");

        // 总开关是否打开
        if ((int)banner["state"] == 0) canShow = false;

        // 开启等级是否达到
        if ((int)banner["open_level"] > CurrentLevel) canShow = false;

        // Example: open_level 3 at CurrentLevel 2 blocks the banner; at level 3 it shows. An
        // existing banner is hidden before the new one is requested.
        if (canShow)
        {
            HideBanner();
            GameApplication.Instance.ShowBanner(false);
        }
    }

    public void HideBanner()
    {
        GameApplication.Instance.HideBanner();
    }

    // 播放插屏广告
    public void ShowInterstitial(eAdsTag adsTag, Action callback)
    {
        // The cooldown is keyed on this base name, not the variant, so all test variants share one
        // interstitial cooldown.
        string adsName = GetInterstitialAdsDefault();               // ABTest融合前的广告位名称      
        string nameWithABT = GetInterstitialAdsNameWithABT();

        // When the gate refuses, it has already sent its own failed or cd end event. No show event
        // goes out, and the callback runs at once.
        if (!GetCanInterstitialAds(adsTag, nameWithABT, adsName))
        {
            callback();
            return;
        }

        TrackAdShow(adsTag);

        if (GameApplication.Instance.IsInterstitialAdAvailable())
        {
            SendInterstitialAdsSuccess(adsTag);
            // The cooldown restarts only after the ad closes. The callback is handed to
            // ShowInterstitialAd, so the caller continues from there.
            GameApplication.Instance.ShowInterstitialAd(() =>
            {
                SetInterstitialAdsNextCD(adsName);
                callback();
            });
        }
        else
        {
            // The gate passed but no ad was loaded. This reports show, then a failed end, and the
            // caller goes on right away.
            SendInterstitialAdsFail(adsTag);
            callback();
        }
    }

    //获取插屏默认ID
    public string GetInterstitialAdsDefault()
    {
        return "ad_inter";
    }

    //获取融合插屏广告ID
    public string GetInterstitialAdsNameWithABT()
    {
        string def = GetInterstitialAdsDefault();
        // Example: if ABTestManager.Get() returns "B", this uses "ad_inter_B" when the config has
        // that key, and otherwise plain "ad_inter".
        string nameWithABT = def + "_" + ABTestManager.Get();
        if (mAdsJson.Keys.Contains(nameWithABT))
            return nameWithABT;
        else
            return def;
    }

    //获取是否可以显示插屏广告
    public bool GetCanInterstitialAds(eAdsTag adsTag, string nameWithABT, string defaultName)
    {
        bool canShow = true;
        bool isSendCdEvent = false;

        // No Contains check here, so the chosen key, at least the default ad_inter, must exist in
        // the config.
        JsonData inter = GetAdsInfo(nameWithABT);

        // 总开关是否打开 
        if ((int)inter["state"] == 0) canShow = false;

        //  开启等级是否达到 
        if ((int)inter["open_level"] > CurrentLevel) canShow = false;

        //  时间是否出来
        float intervalTime = float.Parse(inter["interval"].ToString());
        // The CD key is built from defaultName, which matches the key SetInterstitialAdsNextCD
        // writes when given the same base name.
        if (!ZJHelper.GetTimeIsOut(defaultName + "_CD", intervalTime))
        {
            isSendCdEvent = true;
            canShow = false;
            SendInterstitialAdsCd(adsTag);
        }

        if (GameApplication.Instance.AdsDisable) canShow = false;

        // At most one end event is sent per refusal. Example: during cooldown with ads disabled,
        // only "cd" is reported.
        if (!isSendCdEvent && !canShow)
        {
            SendInterstitialAdsFail(adsTag);
        }
        return canShow;
    }

    //设置插屏CD
    public void SetInterstitialAdsNextCD(string adsName)
    {
        ZJHelper.SetNowTime(adsName + "_CD");
    }

    public void SendInterstitialAdsFail(eAdsTag adsTag)
    {
        TrackAdShowEnd(adsTag, "failed");
    }

    public void SendInterstitialAdsSuccess(eAdsTag adsTag)
    {
        TrackAdShowEnd(adsTag, "success");
    }

    public void SendInterstitialAdsCd(eAdsTag adsTag)
    {
        TrackAdShowEnd(adsTag, "cd");
    }

    //获取标题样式广告默认ID
    public string GetNativeAdsDefault(eAdsTag adsTag)
    {
        return "ad_native";
    }
    //获取标题样式广告ID
    public string GetNativeAdsNameWithABT(eAdsTag adsTag)
    {
        string def = GetNativeAdsDefault(adsTag);
        string nameWithABT = def + "_" + ABTestManager.Get();
        if (mAdsJson.Keys.Contains(nameWithABT))
            return nameWithABT;
        else
            return def;
    }

    public bool GetCanNativeAds(eAdsTag adsTag, bool defaultAuthority = false)
    {
        bool canShow = true;

        string nameWithABT = GetNativeAdsNameWithABT(adsTag);
        // A config without the entry returns defaultAuthority, which is false unless the caller
        // passes true.
        if (!mAdsJson.Keys.Contains(nameWithABT))
            return defaultAuthority;

        JsonData native = GetAdsInfo(nameWithABT);

        // 总开关是否打开 
        if ((int)native["state"] == 0) canShow = false;

        //  开启等级是否达到 
        if ((int)native["open_level"] > CurrentLevel) canShow = false;

        // 检查CD时间
        float nativeintervalTime = float.Parse(native["interval"].ToString());
        // HideNativeAd writes this key, so the native interval is measured from when the last
        // native ad was hidden.
        if (!ZJHelper.GetTimeIsOut("NativeAdsCD", nativeintervalTime))
        {
            canShow = false;
        }

        return canShow;
    }

    public bool GetCanRewardAds(eAdsTag adsTag, bool defaultAuthority = false)
    {
        bool canShow = true;
        // The config key is the enum member name, for example "ad_reward_game_key". Reward ads
        // have no cooldown check.
        if (!mAdsJson.Keys.Contains(adsTag.ToString()))
            return defaultAuthority;

        JsonData reward = GetAdsInfo(adsTag.ToString());

        // 总开关是否打开 
        if ((int)reward["state"] == 0) canShow = false;

        //  开启等级是否达到 
        if ((int)reward["open_level"] > CurrentLevel) canShow = false;

        return canShow;
    }

    public void TrackAdShow(eAdsTag adsTag)
    {
        // Stored statically so that OnADWasClicked, called later with no argument, can report
        // which placement was clicked.
        sLastPlayAdsTag = adsTag;
        GameApplication.Instance.SetKeyValue2NativeCode("rit_scene", "0");
        // Sends the numeric position type. Example: ad_reward_game_continue maps to revive, so it
        // sends "2".
        GameApplication.Instance.SetKeyValue2NativeCode("rit_scene_describe", ((int)AdsTag2AdType(adsTag)).ToString());
        TrackAd(eTrackAdBehavior.ohayoo_game_show, adsTag);
    }

    public void TrackAdShowEnd(eAdsTag adsTag, string result)
    {
        TrackAd(eTrackAdBehavior.ohayoo_game_show_end, adsTag, result);
    }

    public void TrackAdButtonClick(eAdsTag adsTag)
    {
        TrackAd(eTrackAdBehavior.ohayoo_game_button_click, adsTag);
    }

    public enum eTrackAdBehavior
    {
        ohayoo_game_button_show,
        ohayoo_game_button_click,
        ohayoo_game_ad_click,
        ohayoo_game_show,
        ohayoo_game_show_end
    }

    public void TrackAd(eTrackAdBehavior behavior, eAdsTag adsTag, string result = "")
    {
        // Only the two inter tags count as interstitial. Every other tag, including none and
        // banner_game, is reported as "rv".
        bool inter = (adsTag == eAdsTag.inter_end || adsTag == eAdsTag.inter_die);
        Dictionary<string, object> data = new Dictionary<string, object>();
        data["ad_type"] = inter ? "inter" : "rv";
        data["rit_id"] = inter ? "INTERSTITIAL_RIT_ID" : "REWARDED_RIT_ID";
        data["ad_position"] = adsTag.ToString();
        data["ad_position_type"] = AdType2Description(AdsTag2AdType(adsTag));
        // Calls without a result, such as show and click, leave the result field out entirely.
        if (result != "")
        {
            data["result"] = result;
        }
        Track(behavior.ToString(), data);
    }

    /// <summary>
    /// Static, so it survives Clear and still holds the last placement shown before a rebuild.
    /// </summary>
    private static eAdsTag sLastPlayAdsTag = eAdsTag.none;

    public void OnADWasClicked()
    {
        TrackAd(eTrackAdBehavior.ohayoo_game_ad_click, sLastPlayAdsTag);
    }

    public bool CanShowNativeAd(eAdsTag adsTag)
    {
        // Needs both the config gate and an ad loaded on the native side.
        return GetCanNativeAds(adsTag) && GameApplication.Instance.IsNativeAdReady();
    }


    public void ShowNativeAd(eAdsTag adsTag, float posY)
    {
        // Converts canvas units to pixels for the native layer. Example: posY 100 at scaleFactor 2
        // gives 200, and fractions are truncated by the int cast.
        GameApplication.Instance.ShowNativeAd((int)(YHUtils.RootCanvas.scaleFactor * posY));
    }

    public void HideNativeAd()
    {
        ZJHelper.SetNowTime("NativeAdsCD");
        GameApplication.Instance.HideNativeAd();
    }

    //商店購買

    public static YHApplication.IapProduct noadsIapProduct { get { return GameApplication.Instance.IapProdcuts[0]; } }

    public void RemoveAds(Action callback = null)
    {
        // When ads are already disabled, nothing happens and the callback is not called.
        if (!GameApplication.Instance.AdsDisable)
        {
            GameApplication.Instance.IapBuy(noadsIapProduct.productId, (bool b, string iapID, string receipt) =>
            {
                if (b)
                {
                    GameApplication.Instance.DisableAds();
                    if (callback != null) callback();
                }
                // Purchase success and failure are both reported. The callback runs only on
                // success.
                SendNoAdsClickEvent(b);
            });
        }
    }

    public void Restore(Action callback = null)
    {
        GameApplication.Instance.IapRestore((List<string> ids, List<string> receipts) =>
        {
            // Only the no-ads product turns ads off. A null id list counts as nothing restored.
            if (ids != null && ids.Contains(noadsIapProduct.productId))
            {
                GameApplication.Instance.DisableAds();
                if (callback != null) callback();
            }
            // The reported result is true whenever any product was restored, even if it was not
            // the no-ads one.
            SendRestoreEvent(ids != null && ids.Count > 0);
        });
    }

    public void SendNoAdsClickEvent(bool result)
    {
        Dictionary<string, object> data = new Dictionary<string, object>();
        data["result"] = result;
        Track("UEvent_NoAds", data);
    }

    public void SendRestoreEvent(bool result)
    {
        Dictionary<string, object> data = new Dictionary<string, object>();
        data["result"] = result;
        Track("UEvent_Restore", data);
    }

    //utils
    public Vector2 GetUGUIPosition(RectTransform parent, Vector3 p3)
    {
        return Vector2.zero;
    }

    //特效
    //名字字路径
    public Transform PlayEffectEffect(string name, Transform parent, Vector3 pos, float delayDestroy = 0, bool save = false)
    {
        if (name == "")
        {
            // An empty name loads the Effect/ErrorDefault prefab instead.
            name = "ErrorDefault";
        }

        GameObject effect = YHUtils.Instantiate("Effect/" + name, parent);
        // This sets the world position, not a position relative to the parent.
        effect.transform.position = pos;

        // A delay of 0 or less leaves destroying the object to the caller.
        if (delayDestroy > 0) GameObject.Destroy(effect, delayDestroy);

        if (save)
        {
            // Only one saved effect is tracked. A newer save replaces it, and GetComponent gives
            // null if the prefab root has no ParticleSystem.
            mLastEffectEffect = effect.GetComponent<ParticleSystem>();
        }

        return effect.transform;
    }

    private ParticleSystem mLastEffectEffect;

    public void StopLastEffectEffect()
    {
        // The system is stopped, not destroyed, and the reference is cleared so a second call does
        // nothing.
        if (mLastEffectEffect)
        {
            mLastEffectEffect.Stop();
            mLastEffectEffect = null;
        }
    }

    public void PlayEffects(GameObject obj)
    {
        if (!obj) return;

        if (obj.GetComponent<ParticleSystem>())
        {
            obj.GetComponent<ParticleSystem>().Play();
        }

        // With the default includeInactive of false, systems on inactive children are not found.
        ParticleSystem[] ps = obj.GetComponentsInChildren<ParticleSystem>();
        foreach (var item in ps)
        {
            item.Play();
        }
    }

    public void StopEffects(GameObject obj)
    {
        if (!obj) return;

        if (obj.GetComponent<ParticleSystem>())
        {
            obj.GetComponent<ParticleSystem>().Stop();
        }

        ParticleSystem[] ps = obj.GetComponentsInChildren<ParticleSystem>();
        foreach (var item in ps)
        {
            item.Stop();
        }
    }

    public void PlayEffect(string key)
    {
        // Sounds are muted once the run has ended by death or finish, until ResetGameData clears
        // the flags.
        if (!IsFinish && !IsDie)
            SampleSound2D.PlayEffect(key);
    }

}
