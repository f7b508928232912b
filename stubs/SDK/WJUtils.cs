// Stand-in for the maker's SDK WJUtils: ads (ready unless a test says otherwise; an ad ends a fixed
// second later on the unscaled clock), banner state, local notifications, haptics, the back key
// and object helpers.
// Calls with no effect here are recorded in a Debug.Log line.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class WJUtils
{
    public enum MessageFromAndroid
    {
        BackButtonClicked,
    }

    public enum ChartboostLocation
    {
        LevelComplete,
    }

    /// <summary>How long an interstitial or a rewarded video plays, in unscaled seconds.</summary>
    public const float AdDuration = 1f;

    public static event Action onInterstitialStart;
    public static event Action onInterstitialStop;
    public static event Action<string, int> OnGetFreeRewardVideoStart;
    public static event Action<string, int> OnGetFreeRewardVideoClose;
    public static event Action<int> onAdsClick;
    public static event Action<string> OnIapFail;
    public static event Action OnShowGDPRDialog;

    private static readonly HashSet<string> sUnlockedKeys = new HashSet<string>();
    private static readonly List<string> sLocalNotifications = new List<string>();

    /// <summary>
    /// For tests only: while false, no interstitial or rewarded video is ready. Nothing in the game,
    /// the Player or a data file sets it.
    /// </summary>
    public static bool AdsReady = true;

    /// <summary>True while a banner is asked for and not hidden.</summary>
    public static bool IsBannerShown { get; private set; }

    /// <summary>True once RemoveAds was called: no banner shows again.</summary>
    public static bool IsAdsRemoved { get; private set; }

    /// <summary>True once RegisterNotification was called.</summary>
    public static bool IsNotificationRegistered { get; private set; }

    /// <summary>The local notifications now set, in the order they were added.</summary>
    public static IReadOnlyList<string> LocalNotifications
    {
        get { return sLocalNotifications; }
    }

    public static void Start(string appId, string appSecret)
    {
        Debug.Log("WJUtils.Start(" + appId + ")");
    }

    public static void SetTorvilorNativeAndroidVersion(int version)
    {
        Debug.Log("WJUtils.SetTorvilorNativeAndroidVersion(" + version + ")");
    }

    public static bool IsIPhone()
    {
        return false;
    }

    public static void PlayUIImpactFeedback(int style)
    {
        Debug.Log("WJUtils.PlayUIImpactFeedback(" + style + ")");
    }

    public static void PlayUIImpactFeedback(UIImpactFeedbackStyle style)
    {
        Debug.Log("WJUtils.PlayUIImpactFeedback(" + style + ")");
    }

    public static void CallAction_Void(int action, string param)
    {
        Debug.Log("WJUtils.CallAction_Void(" + (MessageFromAndroid)action + ", \"" + param + "\")");
    }

    #region Banner
    public static void ShowBanner()
    {
        IsBannerShown = !IsAdsRemoved;
        Debug.Log("WJUtils.ShowBanner: " + (IsBannerShown ? "shown" : "ads removed"));
    }

    public static void HideAds()
    {
        IsBannerShown = false;
        Debug.Log("WJUtils.HideAds");
    }

    public static void RemoveAds()
    {
        IsAdsRemoved = true;
        IsBannerShown = false;
        Debug.Log("WJUtils.RemoveAds");
    }
    #endregion

    #region Interstitial
    public static bool IsInterstitialReady()
    {
        return AdsReady;
    }

    /// <summary>
    /// Raises onInterstitialStart now and onInterstitialStop AdDuration unscaled seconds later.
    /// </summary>
    public static void ShowInterstitial(ChartboostLocation location)
    {
        Debug.Log("WJUtils.ShowInterstitial(" + location + ")");
        onInterstitialStart = Live(onInterstitialStart);
        if (onInterstitialStart != null)
        {
            onInterstitialStart();
        }
        WJSdkRunner.RunAfterRealtime(AdDuration, () =>
        {
            Debug.Log("WJUtils interstitial closed");
            onInterstitialStop = Live(onInterstitialStop);
            if (onInterstitialStop != null)
            {
                onInterstitialStop();
            }
        });
    }
    #endregion

    #region Rewarded video
    public static bool IsGetFreeRewardVideoReady()
    {
        return AdsReady;
    }

    /// <summary>
    /// Raises OnGetFreeRewardVideoStart now; AdDuration unscaled seconds later the video has been
    /// watched to the end: the key unlocks and OnGetFreeRewardVideoClose is raised.
    /// </summary>
    public static void PlayGetFreeRewardVideo(string getFreeLockKey, bool isRewarded)
    {
        Debug.Log("WJUtils.PlayGetFreeRewardVideo(" + getFreeLockKey + ")");
        int rewarded = isRewarded ? 1 : 0;
        sUnlockedKeys.Remove(getFreeLockKey);
        OnGetFreeRewardVideoStart = Live(OnGetFreeRewardVideoStart);
        if (OnGetFreeRewardVideoStart != null)
        {
            OnGetFreeRewardVideoStart(getFreeLockKey, rewarded);
        }
        WJSdkRunner.RunAfterRealtime(AdDuration, () =>
        {
            sUnlockedKeys.Add(getFreeLockKey);
            Debug.Log("WJUtils rewarded video closed, " + getFreeLockKey + " unlocked");
            OnGetFreeRewardVideoClose = Live(OnGetFreeRewardVideoClose);
            if (OnGetFreeRewardVideoClose != null)
            {
                OnGetFreeRewardVideoClose(getFreeLockKey, rewarded);
            }
        });
    }

    public static bool IsGetFreeUnlocked(string getFreeLockKey)
    {
        return sUnlockedKeys.Contains(getFreeLockKey);
    }
    #endregion

    #region Notifications
    public static void ClearAllLocalNotifications()
    {
        sLocalNotifications.Clear();
        Debug.Log("WJUtils.ClearAllLocalNotifications");
    }

    public static void AddCommonLocalNotifications(string nextDay, string thirdDay, string fourthDay)
    {
        sLocalNotifications.Add(nextDay);
        sLocalNotifications.Add(thirdDay);
        sLocalNotifications.Add(fourthDay);
        Debug.Log("WJUtils.AddCommonLocalNotifications(\"" + nextDay + "\", \"" + thirdDay + "\", \"" + fourthDay + "\")");
    }

    public static void RegisterNotification()
    {
        IsNotificationRegistered = true;
        Debug.Log("WJUtils.RegisterNotification");
    }
    #endregion

    #region Objects
    /// <summary>
    /// The first object named name in root's hierarchy, root included, inactive ones too, depth
    /// first in child order; null when there is none.
    /// </summary>
    public static GameObject FindGameObjectByName(GameObject root, string name)
    {
        if (root == null)
        {
            return null;
        }
        if (root.name == name)
        {
            return root;
        }
        Transform t = root.transform;
        for (int i = 0; i < t.childCount; i++)
        {
            GameObject found = FindGameObjectByName(t.GetChild(i).gameObject, name);
            if (found != null)
            {
                return found;
            }
        }
        return null;
    }

    /// <summary>
    /// Loads the prefab at the Resources path and puts a copy under parent (keeping its local
    /// placement); null when there is no such prefab.
    /// </summary>
    public static GameObject InstantiatePrefab(string path, GameObject parent)
    {
        GameObject prefab = Resources.Load<GameObject>(path);
        if (prefab == null)
        {
            Debug.Log("WJUtils.InstantiatePrefab: no prefab at " + path);
            return null;
        }
        if (parent == null)
        {
            return UnityEngine.Object.Instantiate(prefab);
        }
        return UnityEngine.Object.Instantiate(prefab, parent.transform);
    }
    #endregion

    /// <summary>Raises OnIapFail; IapManager's failed purchases call it.</summary>
    internal static void RaiseIapFail(string result)
    {
        Debug.Log("WJUtils.OnIapFail(" + result + ")");
        OnIapFail = Live(OnIapFail);
        if (OnIapFail != null)
        {
            OnIapFail(result);
        }
    }

    /// <summary>
    /// Drops handlers of destroyed objects: the host may destroy every object between runs while
    /// these static events keep their subscribers.
    /// </summary>
    private static T Live<T>(T handlers) where T : Delegate
    {
        if (handlers == null)
        {
            return null;
        }
        Delegate live = null;
        foreach (Delegate d in handlers.GetInvocationList())
        {
            UnityEngine.Object owner = d.Target as UnityEngine.Object;
            if (d.Target is UnityEngine.Object && owner == null)
            {
                continue;
            }
            live = Delegate.Combine(live, d);
        }
        return (T)live;
    }
}
