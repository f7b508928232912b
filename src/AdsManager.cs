/*
 * Shows interstitial and rewarded-video ads through WJUtils and reports each play, finish, failure
 * and click through RenveVanHelper.TrackADS. The static Show methods store the requested type and
 * the caller's close callback in static fields. The instance handlers subscribed in Awake read
 * those fields when the ad events fire, so callbacks only arrive once an instance has run Awake.
 * Every ad start and close stamps Time_Last_InsertAds, and the interstitial cooldown is measured
 * from it.
 */
using UnityEngine;

public class AdsManager : MonoBehaviour
{
    /// <summary>
    /// Realtime timestamp of the last interstitial or rewarded start or close, compared against
    /// ADS_CD_INSERT; it starts at 0, so the first 35 seconds after launch already count as
    /// cooldown.
    /// </summary>
    public static float Time_Last_InsertAds = 0;

    public enum EAdsType
    {
        interstitial,
        rewardedVideo,
        banner,
    }

    /// <summary>
    /// Numbered from 1 and cast to int as the third TrackADS argument for interstitial events.
    /// </summary>
    public enum EInserType
    {
        LevelFail = 1,
        LevelSuccessReplay,
        LevelSuccessNext,
        AfterScan,
        LevelEnd,
        BackToGame,
        LevelSuccess,
        LevelFailN,
    }

    /// <summary>
    /// Numbered from 1 and cast to int as the third TrackADS argument for rewarded events; the
    /// member name also becomes the video key in ShowRewardAds.
    /// </summary>
    public enum ERewardVideoType
    {
        GetHelp = 1,
        GetCrown,
        GetHelpViaCenterButton,
        ChallengeContinue,
        LuckyWheel,
        TurntableOnceMore,
        Shop,
        GetLife,
        GetFullStarAndCrown,
        UnlockStoryLevel,
    }

    /// <summary>
    /// Starts at 0, which matches no member, so an interstitial click before any ShowInsertAds call
    /// is tracked with type 0.
    /// </summary>
    static AdsManager.EInserType m_InsertType = 0;
    /// <summary>
    /// ANR: Google Ads blocked main thread causes App no response.
    /// Time clock CD for google Ads: 35 seconds to show insert ads
    /// </summary>
    static float ADS_CD_INSERT { get { return 35f; } }

    /// <summary>
    /// Only one pending callback exists; it is assigned before the cooldown and network checks, so
    /// a rejected request still replaces the previous one.
    /// </summary>
    static System.Action InsertCloseHandle;
    /// <summary>
    /// Receives true when the video counted as watched; it is cleared after each close.
    /// </summary>
    static System.Action<bool> RewardCloseHandle;

    static ERewardVideoType m_RewardVideoType;

    /// <summary>
    /// Cast to int as the second TrackADS argument.
    /// </summary>
    public enum EActionType
    {
        Play = 1,
        Finish = 2,
        Fail = 3,
        Click = 4,
    }

    void Awake()
    {
        WJUtils.onInterstitialStart += OnInsertAdsStart;
        WJUtils.onInterstitialStop += OnInsertAdsClose;
        WJUtils.OnGetFreeRewardVideoStart += OnRewardAdsStart;
        WJUtils.OnGetFreeRewardVideoClose += OnRewardAdsClose;
        WJUtils.onAdsClick += OnAdsClick;
    }

    /// <summary>
    /// 插屏广告
    /// </summary>
    public static void ShowInsertAds(EInserType type, System.Action onInsertClose = null)
    {
        // With no-ads set, the method returns before storing the type or callback, so nothing is
        // tracked and onInsertClose is not called.
        if (GameData.GetNoAds()) return;

        m_InsertType = type;
        InsertCloseHandle = onInsertClose;
        // interval control of cooldown ads 
        if (!TopGdprTips.ButtonShow && Time.realtimeSinceStartup - Time_Last_InsertAds < ADS_CD_INSERT)
        {
            // The cooldown is skipped while TopGdprTips.ButtonShow is true. Example: an ad closed
            // at 100 s and a request at 120 s gives 20 < 35, which is tracked as Cooldown; a
            // request at 136 s gives 36 and passes.
            RenveVanHelper.TrackADS(EAdsType.interstitial.ToString(), (int)EActionType.Fail, (int)m_InsertType, RenveVanHelper.ADS_FAILED.Cooldown);
            return;
        }
        // if no internet, no ads show
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            RenveVanHelper.TrackADS(EAdsType.interstitial.ToString(), (int)EActionType.Fail, (int)m_InsertType, RenveVanHelper.ADS_FAILED.NetworkNotReachable);
            return;
        }

        if (WJUtils.IsInterstitialReady())
        {
            // Play tracking and the timestamp happen later in OnInsertAdsStart, when the start
            // event fires.
            Common.ShowChartBoost(true, true, WJUtils.ChartboostLocation.LevelComplete);
        }
        else
        {
            // When nothing is loaded, only the failure is tracked and the stored close callback is
            // not invoked.
            RenveVanHelper.TrackADS(EAdsType.interstitial.ToString(), (int)EActionType.Fail, (int)m_InsertType, RenveVanHelper.ADS_FAILED.NotReady);
        }
    }

    /// <summary>
    /// 奖励视频广告
    /// </summary>
    public static bool ShowRewardAds(ERewardVideoType type, System.Action<bool> onRewardClose, System.Action onOpenMsg = null, System.Action onCloseMsg = null)
    {
        // These are stored first so the close handler can report the type and call back.
        m_RewardVideoType = type;
        RewardCloseHandle = onRewardClose;

        // On failure paths onOpenMsg runs before the dialog, false is returned and onRewardClose
        // is never called.
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            if (onOpenMsg != null)
            {
                onOpenMsg();
            }
            MessageDialog.ShowDialog(StringsTemplate.Tem("@1035").text);
            RenveVanHelper.TrackADS(EAdsType.rewardedVideo.ToString(), (int)EActionType.Fail, (int)m_RewardVideoType, RenveVanHelper.ADS_FAILED.NetworkNotReachable);
            return false;
        }
        if (WJUtils.IsGetFreeRewardVideoReady())
        {
            // string.Concat(type) yields the member name, for example "GetCrown", as the key.
            // Returning true only means playback was requested; the result arrives through
            // RewardCloseHandle.
            WJUtils.PlayGetFreeRewardVideo(string.Concat(type), true);
            return true;
        }
        else
        {
            if (onOpenMsg != null)
            {
                onOpenMsg();
            }
            MessageDialog.ShowDialog(StringsTemplate.Tem("@1015").text);
            RenveVanHelper.TrackADS(EAdsType.rewardedVideo.ToString(), (int)EActionType.Fail, (int)m_RewardVideoType, RenveVanHelper.ADS_FAILED.NotReady);
            return false;
        }
    }

    void OnInsertAdsStart()
    {
        // Pausing scaled time leaves Time.realtimeSinceStartup running, so the cooldown still
        // advances during the ad.
        Time.timeScale = 0;
        RenveVanHelper.Level = RenveVanHelper.VideoLevel;
        RenveVanHelper.TrackADS(EAdsType.interstitial.ToString(), (int)EActionType.Play, (int)m_InsertType, RenveVanHelper.ADS_FAILED.None);
        Time_Last_InsertAds = Time.realtimeSinceStartup;
        GameManager.IsPlayingInterstitialVideo = true;
    }

    void OnInsertAdsClose()
    {
        // This restores 1 rather than any earlier scale.
        Time.timeScale = 1;
        RenveVanHelper.Level = RenveVanHelper.VideoLevel;
        RenveVanHelper.TrackADS(EAdsType.interstitial.ToString(), (int)EActionType.Finish, (int)m_InsertType, RenveVanHelper.ADS_FAILED.None);
        if (InsertCloseHandle != null)
        {
            InsertCloseHandle();
        }
        // The timestamp is taken at close, so the 35 s cooldown counts from the end of the ad.
        Time_Last_InsertAds = Time.realtimeSinceStartup;
        GameManager.IsPlayingInterstitialVideo = false;
    }

    void OnRewardAdsStart(string getFreeLockKey, int rewarded)
    {
        RenveVanHelper.Level = RenveVanHelper.VideoLevel;
        RenveVanHelper.TrackADS(EAdsType.rewardedVideo.ToString(), (int)EActionType.Play, (int)m_RewardVideoType, RenveVanHelper.ADS_FAILED.None);
        // A rewarded start also stamps the shared timestamp, which blocks interstitials for 35 s
        // afterwards.
        Time_Last_InsertAds = Time.realtimeSinceStartup;
        GameManager.IsPlayingFreeRewardVideo = true;
    }

    void OnRewardAdsClose(string getFreeLockKey, int rewarded)
    {
        RenveVanHelper.Level = RenveVanHelper.VideoLevel;

        // Completion is decided by querying the key's unlock state.
        bool watchFinish = WJUtils.IsGetFreeUnlocked(getFreeLockKey);

        if (watchFinish)
        {
            RenveVanHelper.TrackADS(EAdsType.rewardedVideo.ToString(), (int)EActionType.Finish, (int)m_RewardVideoType, RenveVanHelper.ADS_FAILED.None);
        }
        else
        {
            RenveVanHelper.TrackADS(EAdsType.rewardedVideo.ToString(), (int)EActionType.Fail, (int)m_RewardVideoType, RenveVanHelper.ADS_FAILED.UserCancel);
        }
        if (RewardCloseHandle != null)
        {
            RewardCloseHandle(watchFinish);
        }
        // Clearing the callback keeps a later close without a new request from calling it again.
        RewardCloseHandle = null;
        Time_Last_InsertAds = Time.realtimeSinceStartup;
        GameManager.IsPlayingFreeRewardVideo = false;
    }

    void OnAdsClick(int action)
    {
        // The level number comes from stripping "Level", for example "Level12" becomes 12; this
        // runs for every click action.
        int currentLevelNum = int.Parse(GameManager.CurrentLevel.Replace("Level", ""));
        Debug.Log("Click Ad call back, action = " + action + "Level = " + RenveVanHelper.Level);
        if (action == (int)Enums.ADS_TYPE.BANNER)
        {
            // Banner clicks are attributed to the highest playable level after a finished level,
            // otherwise to the current one.
            if (GameManager.IsFinishLevel)
            {
                RenveVanHelper.Level = GameData.GetMaxPlayableLevel();
            }
            else
            {
                RenveVanHelper.Level = currentLevelNum;
            }
            RenveVanHelper.TrackADS(EAdsType.banner.ToString(), (int)EActionType.Click, (int)Enums.ADS_CLICK.BANNER, RenveVanHelper.ADS_FAILED.None);
        }
        else if (action == (int)Enums.ADS_TYPE.INTERSTITIAL)
        {
            RenveVanHelper.Level = GameData.GetMaxPlayableLevel();
            RenveVanHelper.TrackADS(EAdsType.interstitial.ToString(), (int)EActionType.Click, (int)m_InsertType, RenveVanHelper.ADS_FAILED.None);
        }
        else if (action == (int)Enums.ADS_TYPE.REWARDEDVIDEO)
        {
            RenveVanHelper.Level = RenveVanHelper.VideoLevel;
            RenveVanHelper.TrackADS(EAdsType.rewardedVideo.ToString(), (int)EActionType.Click, (int)m_RewardVideoType, RenveVanHelper.ADS_FAILED.None);
        }
        else if (action == (int)Enums.ADS_TYPE.NONADS)
        {
        }
    }
}
