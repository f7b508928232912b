using System;
using UnityEngine;

/// <summary>
/// The player's saved progress and settings. Every value lives in PlayerPrefs under a key that
/// starts with "FiftyFifty_" and is read from there on each call, because other code writes some of
/// these keys directly and the debug menu clears them all with PlayerPrefs.DeleteAll.
/// Normal levels are 1, 2, ...; story levels are 10001, 10002, ...
/// </summary>
public static class GameData
{
    private const string Prefix = "FiftyFifty_";

    public static event Action<int> OnLivesUpdate;
    public static event Action<int> OnGoldCountUpdate;
    public static event Action<int> OnFreeHintCountUpdate;

    #region Lives, gold, hints

    public static int GetLivesCount()
    {
        return PlayerPrefs.GetInt(Prefix + "LivesCount", 25);
    }

    /// <summary>
    /// Adds delta to the lives, kept within 0 and LivesSystem's MaxLives, and raises OnLivesUpdate
    /// with the new total.
    /// </summary>
    public static void ModLivesCount(int delta)
    {
        int count = Mathf.Clamp(GetLivesCount() + delta, 0, LivesSystem.Instance.MaxLives);
        SetInt("LivesCount", count);
        if (OnLivesUpdate != null)
        {
            OnLivesUpdate(count);
        }
    }

    /// <summary>
    /// Unix time in seconds at which the next life is due.
    /// </summary>
    public static long GetNextLifeRefillTime()
    {
        long time;
        long.TryParse(PlayerPrefs.GetString(Prefix + "NextLifeRefillTime", "0"), out time);
        return time;
    }

    public static void SetNextLifeRefillTime(long time)
    {
        PlayerPrefs.SetString(Prefix + "NextLifeRefillTime", time.ToString());
        PlayerPrefs.Save();
    }

    public static int GetGoldCount()
    {
        return PlayerPrefs.GetInt(Prefix + "GoldCount", 0);
    }

    /// <summary>
    /// Adds delta to the gold, never going below 0, and raises OnGoldCountUpdate with the new
    /// total.
    /// </summary>
    public static void ModGoldCount(int delta)
    {
        int count = Mathf.Max(0, GetGoldCount() + delta);
        SetInt("GoldCount", count);
        if (OnGoldCountUpdate != null)
        {
            OnGoldCountUpdate(count);
        }
    }

    public static int GetFreeHintCount()
    {
        return PlayerPrefs.GetInt(Prefix + "FreeHintCount", 0);
    }

    public static void ModFreeHintCount(int delta)
    {
        int count = Mathf.Max(0, GetFreeHintCount() + delta);
        SetInt("FreeHintCount", count);
        if (OnFreeHintCountUpdate != null)
        {
            OnFreeHintCountUpdate(count);
        }
    }

    #endregion

    #region Normal levels

    public static int GetMaxPlayableLevel()
    {
        return PlayerPrefs.GetInt(Prefix + "MaxPlayableLevel", 1);
    }

    /// <summary>
    /// The max playable level only rises; a lower value is ignored.
    /// </summary>
    public static void SetMaxPlayableLevel(int level)
    {
        if (level > GetMaxPlayableLevel())
        {
            SetInt("MaxPlayableLevel", level);
        }
    }

    /// <summary>
    /// Stars of a level, 0 to 3; a perfect result is 3 stars and a crown.
    /// </summary>
    public static int GetSingleLevelStar(int level)
    {
        return PlayerPrefs.GetInt(Prefix + "SingleLevelStarCount" + level, 0);
    }

    public static void SetSingleLevelStar(int level, int star)
    {
        SetBest("SingleLevelStarCount" + level, "StarCount", Mathf.Min(star, 3));
    }

    public static int GetSingleLevelCrown(int level)
    {
        return PlayerPrefs.GetInt(Prefix + "SingleLevelCrown" + level, 0);
    }

    public static void SetSingleLevelCrown(int level, int crown)
    {
        SetBest("SingleLevelCrown" + level, "CrownCount", crown);
    }

    /// <summary>
    /// 1 once the level has ever been passed with a crown, else 0.
    /// </summary>
    public static int GetLevelFirstCrown(int level)
    {
        return level < 10000 ? GetSingleLevelCrown(level) : GetSingleStoryLevelCrown(level);
    }

    /// <summary>
    /// The best result already paid in gold: 4 for a crown, else the stars, 0 if never passed.
    /// </summary>
    public static int GetSingleLevelGoldStarLevel(int level)
    {
        if (level < 10000)
        {
            return GetSingleLevelCrown(level) == 1 ? 4 : GetSingleLevelStar(level);
        }
        return GetSingleStoryLevelCrown(level) == 1 ? 4 : GetSingleStoryLevelStar(level);
    }

    public static void AddLevelPlayedCount(int level)
    {
        SetInt("LevelPlayedCount" + level, GetLevelPlayedCount(level) + 1);
    }

    public static int GetLevelPlayedCount(int level)
    {
        return PlayerPrefs.GetInt(Prefix + "LevelPlayedCount" + level, 0);
    }

    public static void AddLevelPassCount(int level)
    {
        SetInt("LevelPassCount" + level, GetLevelPassCount(level) + 1);
    }

    public static int GetLevelPassCount(int level)
    {
        return PlayerPrefs.GetInt(Prefix + "LevelPassCount" + level, 0);
    }

    /// <summary>
    /// 1 if the level has been passed, else 0.
    /// </summary>
    public static int GetLevelPassStatus(int level)
    {
        return GetSingleLevelStar(level) > 0 ? 1 : 0;
    }

    /// <summary>
    /// Failures since the counter was last cleared. Story levels count under
    /// "FiftyFifty_StoryLevelFail" with their number within the story, 10001 giving 1.
    /// </summary>
    public static int GetLevelFailCount(int level)
    {
        return PlayerPrefs.GetInt(Prefix + FailKey(level), 0);
    }

    public static void SetLevelFailCount(int level, int count)
    {
        SetInt(FailKey(level), count);
    }

    public static void AddTotalFailCount()
    {
        SetInt("TotalFailCount", PlayerPrefs.GetInt(Prefix + "TotalFailCount", 0) + 1);
    }

    public static int GetTotalStarCount()
    {
        return PlayerPrefs.GetInt(Prefix + "StarCount", 0);
    }

    public static int GetTotalCrownCount()
    {
        return PlayerPrefs.GetInt(Prefix + "CrownCount", 0);
    }

    /// <summary>
    /// How many levels of the level's chapter of 12 have been passed. Level 13 to 24 is chapter 2;
    /// story levels count the same way from 10001.
    /// </summary>
    public static int GetChapterPassedLevelsCount(int level)
    {
        int baseLevel = level < 10000 ? 0 : 10000;
        int first = baseLevel + (Mathf.CeilToInt((level - baseLevel) / 12f) - 1) * 12 + 1;
        int count = 0;
        for (int i = first; i < first + 12; i++)
        {
            int star = baseLevel == 0 ? GetSingleLevelStar(i) : GetSingleStoryLevelStar(i);
            if (star > 0)
            {
                count++;
            }
        }
        return count;
    }

    /// <summary>
    /// Hints given by the chapter's gift; above 0 once the gift has been given.
    /// </summary>
    public static int GetChapterHintCount(int chapter)
    {
        return PlayerPrefs.GetInt(Prefix + "ChapterHintCount" + chapter, 0);
    }

    public static void AddChapterHintCount(int chapter)
    {
        SetInt("ChapterHintCount" + chapter, GetChapterHintCount(chapter) + 1);
    }

    /// <summary>
    /// Whether the new-chapter unlock after this level has been shown.
    /// </summary>
    public static bool GetIsShowUnlock(int level)
    {
        return PlayerPrefs.GetInt(Prefix + "ShowUnlock" + level, 0) == 1;
    }

    public static void SetShowUnlock(int level)
    {
        SetInt("ShowUnlock" + level, 1);
    }

    public static bool GetIsFinishTutorial(int level)
    {
        return PlayerPrefs.GetInt(Prefix + "FinishTutorial" + level, 0) == 1;
    }

    public static void SetFinishTutorial(int level)
    {
        SetInt("FinishTutorial" + level, 1);
    }

    /// <summary>
    /// The player's thumbs up or down for the level; 0 while the level is not rated.
    /// </summary>
    public static int GetSingleLevelRemarkRecord(int level)
    {
        return PlayerPrefs.GetInt(Prefix + "SingleLevelRemarkRecord" + level, 0);
    }

    #endregion

    #region Story levels

    public static int GetMaxPlayableStoryLevel()
    {
        return PlayerPrefs.GetInt(Prefix + "MaxPlayableStoryLevel", 10001);
    }

    public static void SetMaxPlayableStoryLevel(int level)
    {
        if (level > GetMaxPlayableStoryLevel())
        {
            SetInt("MaxPlayableStoryLevel", level);
        }
    }

    public static int GetSingleStoryLevelStar(int level)
    {
        return PlayerPrefs.GetInt(Prefix + "SingleStoryLevelStarCount" + level, 0);
    }

    public static void SetSingleStoryLevelStar(int level, int star)
    {
        SetBest("SingleStoryLevelStarCount" + level, "StoryStarCount", Mathf.Min(star, 3));
    }

    public static int GetSingleStoryLevelCrown(int level)
    {
        return PlayerPrefs.GetInt(Prefix + "SingleStoryLevelCrown" + level, 0);
    }

    public static void SetSingleStoryLevelCrown(int level, int crown)
    {
        SetBest("SingleStoryLevelCrown" + level, "StoryCrownCount", crown);
    }

    public static void AddStoryLevelPassCount(int level)
    {
        SetInt("StoryLevelPassCount" + level, PlayerPrefs.GetInt(Prefix + "StoryLevelPassCount" + level, 0) + 1);
    }

    public static int GetTotalStoryStarCount()
    {
        return PlayerPrefs.GetInt(Prefix + "StoryStarCount", 0);
    }

    public static int GetTotalStoryCrownCount()
    {
        return PlayerPrefs.GetInt(Prefix + "StoryCrownCount", 0);
    }

    public static bool GetWatchVideoLevelUnlock(int level)
    {
        return PlayerPrefs.GetInt(Prefix + "WatchVideoLevelUnlock" + level, 0) == 1;
    }

    public static void SetWatchVideoLevelUnlock(int level)
    {
        SetInt("WatchVideoLevelUnlock" + level, 1);
    }

    public static bool GetStoryCompleteDialogIsShown(int level)
    {
        return PlayerPrefs.GetInt(Prefix + "StoryCompleteDialogShown" + level, 0) == 1;
    }

    public static void SetStoryCompleteDialogShown(int level)
    {
        SetInt("StoryCompleteDialogShown" + level, 1);
    }

    #endregion

    #region Shop and settings

    public static bool GetNoAds()
    {
        return PlayerPrefs.GetInt(Prefix + "NoAds", 0) == 1;
    }

    public static void SetNoAds(bool noAds)
    {
        SetInt("NoAds", noAds ? 1 : 0);
    }

    /// <summary>
    /// Records that the purchases were restored.
    /// </summary>
    public static void SetRestoreIAP()
    {
        SetInt("RestoreIAP", 1);
    }

    /// <summary>
    /// Whether the one-time super gift pack has been bought.
    /// </summary>
    public static bool GetSuperGift()
    {
        return PlayerPrefs.GetInt(Prefix + "SuperGift", 0) == 1;
    }

    public static void SetSuperGift()
    {
        SetInt("SuperGift", 1);
    }

    /// <summary>
    /// Haptic feedback, on until the player turns it off.
    /// </summary>
    public static bool GetEnableImpact()
    {
        return PlayerPrefs.GetInt(Prefix + "EnableImpact", 1) == 1;
    }

    public static void SetEnableImpact(bool enable)
    {
        SetInt("EnableImpact", enable ? 1 : 0);
    }

    public static int GetCurrentSkinId()
    {
        return PlayerPrefs.GetInt(Prefix + "CurrentSkinId", 1);
    }

    public static void SetCurrentSkinId(int id)
    {
        SetInt("CurrentSkinId", id);
    }

    /// <summary>
    /// Skin 1 is free and always owned.
    /// </summary>
    public static bool GetIsOwnedSkin(int id)
    {
        return id == 1 || PlayerPrefs.GetInt(Prefix + "OwnedSkin" + id, 0) == 1;
    }

    public static void SetOwnedSkin(int id)
    {
        SetInt("OwnedSkin" + id, 1);
    }

    /// <summary>
    /// Stores the install time on the first launch and reports the whole days from install to this
    /// login.
    /// </summary>
    public static void LoginTimeToInstall()
    {
        long now = (long)DateTime.UtcNow.Subtract(new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalSeconds;
        long installTime;
        if (!long.TryParse(PlayerPrefs.GetString(Prefix + "InstallTime", string.Empty), out installTime))
        {
            installTime = now;
            PlayerPrefs.SetString(Prefix + "InstallTime", installTime.ToString());
            PlayerPrefs.Save();
        }
        RenveVanHelper.Track("loginTimeToInstall", (now - installTime) / 86400);
    }

    #endregion

    #region A/B group and variants

    /// <summary>
    /// The player's test group, "a" at first. The debug menu flips "a" and "b"; "c" can only be
    /// set. Each variant below is on in one group and off in the others:
    /// "a" gold; "b" life-only, story mode and the other new rules; "c" gold with lives.
    /// </summary>
    public static string GetAbType()
    {
        return PlayerPrefs.GetString(Prefix + "AbType", "a");
    }

    public static void SetAbType(string abType)
    {
        PlayerPrefs.SetString(Prefix + "AbType", abType);
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Levels pay gold; there are no lives.
    /// </summary>
    public static bool IsGoldVersion()
    {
        return GetAbType() == "a";
    }

    /// <summary>
    /// Each level costs a life; there is no gold.
    /// </summary>
    public static bool IsOnlyLifeVersion()
    {
        return GetAbType() == "b";
    }

    /// <summary>
    /// Levels pay gold, and lives are shown and can be won or bought.
    /// </summary>
    public static bool IsLifeVersion()
    {
        return GetAbType() == "c";
    }

    public static bool IsStoryLevelVersion()
    {
        return GetAbType() == "b";
    }

    public static bool IsWatchVideoUnlockVersion()
    {
        return GetAbType() == "b";
    }

    public static bool Is3StarPopupWatchVideo()
    {
        return GetAbType() == "b";
    }

    public static bool IsNewFirst32Levels()
    {
        return GetAbType() == "b";
    }

    public static bool IsNewRemarkRule()
    {
        return GetAbType() == "b";
    }

    public static bool IsShowIntersectPointVersion()
    {
        return GetAbType() == "b";
    }

    public static bool IsEarlyInsertVideoVersion()
    {
        return GetAbType() == "b";
    }

    /// <summary>
    /// The interstitial plays before the result buttons appear. Excludes
    /// IsPlayInterstitialAfterPressButtons; with neither, it plays during the settlement.
    /// </summary>
    public static bool IsPlayInterstitialBeforeShowButtons()
    {
        return GetAbType() == "b";
    }

    public static bool IsPlayInterstitialAfterPressButtons()
    {
        return GetAbType() == "c";
    }

    public static bool IsShowInterstitialAfterApplicationFocus()
    {
        return GetAbType() == "b";
    }

    #endregion

    private static void SetInt(string key, int value)
    {
        PlayerPrefs.SetInt(Prefix + key, value);
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Keeps the best result of a level: a worse replay changes nothing, a better one adds the
    /// gain to the total.
    /// </summary>
    private static void SetBest(string levelKey, string totalKey, int value)
    {
        int old = PlayerPrefs.GetInt(Prefix + levelKey, 0);
        if (value > old)
        {
            SetInt(levelKey, value);
            SetInt(totalKey, PlayerPrefs.GetInt(Prefix + totalKey, 0) + value - old);
        }
    }

    private static string FailKey(int level)
    {
        return level < 10000 ? "LevelFail" + level : "StoryLevelFail" + (level - 10000);
    }
}
