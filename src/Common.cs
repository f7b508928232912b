using UnityEngine;

/// <summary>
/// Helpers shared by the panels and dialogs: sounds, prefab loading, screen shape and ads.
/// </summary>
public static class Common
{
    public enum AdsPosition
    {
        Bottom,
    }

    /// <summary>
    /// Realtime of the last full-screen ad; callers set it after a rewarded video.
    /// </summary>
    public static float s_preShowChartBoost = 0f;

    /// <summary>
    /// Plays the SoundTemplate entry of the key once. A key with no entry plays nothing.
    /// </summary>
    public static void PlaySoundEffect(string key)
    {
        SoundTemplate sound = SoundTemplate.Tem(key);
        if (sound == null)
        {
            return;
        }
        WJSound2D.PlaySoundEffect(sound.Name);
    }

    /// <summary>
    /// Loops the SoundTemplate entry of the key as background music. A key with no entry plays
    /// nothing.
    /// </summary>
    public static void PlayBackground(string key)
    {
        SoundTemplate sound = SoundTemplate.Tem(key);
        if (sound == null)
        {
            return;
        }
        WJSound2D.PlayBackground(sound.Name);
    }

    /// <summary>
    /// Loads the prefab at the Resources path under parent. With stretch, it fills the parent.
    /// </summary>
    public static GameObject InstantiatePrefab(string path, GameObject parent, bool stretch = false)
    {
        GameObject obj = WJUtils.InstantiatePrefab(path, parent);
        if (obj != null && stretch)
        {
            RectTransform rectTrans = obj.GetComponent<RectTransform>();
            rectTrans.offsetMin = Vector2.zero;
            rectTrans.offsetMax = Vector2.zero;
        }
        return obj;
    }

    /// <summary>
    /// A tablet-shaped screen, less than 1.5 times as tall as wide (an iPad is 4:3).
    /// </summary>
    public static bool IsIpad()
    {
        return (float)Screen.height / Screen.width < 1.5f;
    }

    /// <summary>
    /// A notched screen, more than 2.1 times as tall as wide (an iPhone X is 2436 x 1125).
    /// </summary>
    public static bool IsIphoneXSeries()
    {
        return (float)Screen.height / Screen.width > 2.1f;
    }

    /// <summary>
    /// In-app purchases are offered in this build.
    /// </summary>
    public static bool IsIapDisabled()
    {
        return false;
    }

    /// <summary>
    /// A full-screen panel is changing: the cross promotion of the panel that leaves is hidden.
    /// </summary>
    public static void OnUIPanelChange()
    {
        API.HideNewCrossHop();
    }

    /// <summary>
    /// Shows the banner unless ads were removed; the banner only sits at the bottom.
    /// </summary>
    public static void ShowAds(AdsPosition position)
    {
        if (GameData.GetNoAds())
        {
            return;
        }
        WJUtils.ShowBanner();
    }

    /// <summary>
    /// Shows the interstitial when show is set, and with recordTime notes the time in
    /// s_preShowChartBoost.
    /// </summary>
    public static void ShowChartBoost(bool show, bool recordTime, WJUtils.ChartboostLocation location)
    {
        if (recordTime)
        {
            s_preShowChartBoost = Time.realtimeSinceStartup;
        }
        if (show)
        {
            WJUtils.ShowInterstitial(location);
        }
    }

    /// <summary>
    /// Asks for the rating prompt the first time only.
    /// </summary>
    public static void ShowFirstTimeRate()
    {
        if (PlayerPrefs.GetInt("FiftyFifty_FirstTimeRate", 0) == 1)
        {
            return;
        }
        PlayerPrefs.SetInt("FiftyFifty_FirstTimeRate", 1);
        PlayerPrefs.Save();
        Debug.Log("Common.ShowFirstTimeRate: rating prompt");
    }
}
