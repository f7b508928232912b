// Stand-in for the maker's SDK RenveVanHelper (analytics): each event is recorded in a Debug.Log
// line with the level it is reported for.
using UnityEngine;

public static class RenveVanHelper
{
    public enum ADS_FAILED
    {
        None,
        Cooldown,
        NetworkNotReachable,
        NotReady,
        UserCancel,
    }

    public enum IapComeFrom
    {
        ClickIapView,
        ClickAddCoins,
        ClickRemoveAds,
        BuyingOrUsesItem,
        Purchas_fail,
    }

    /// <summary>The level the next events are reported for.</summary>
    public static int Level;

    /// <summary>The level the last video was asked for on.</summary>
    public static int VideoLevel;

    public static void Init(string appId, string appKey)
    {
        Debug.Log("RenveVanHelper.Init(" + appId + ")");
    }

    public static void TriggerAppStartEvent()
    {
        Debug.Log("RenveVanHelper.TriggerAppStartEvent");
    }

    public static void Track(string eventName, params object[] args)
    {
        Debug.Log("RenveVanHelper.Track " + eventName + "." + string.Join(".", args) + " (level " + Level + ")");
    }

    public static void TrackADS(string adsType, int action, int position, ADS_FAILED failed)
    {
        Debug.Log("RenveVanHelper.TrackADS " + adsType + "." + action + "." + position + "." + failed + " (level " + Level + ")");
    }
}
