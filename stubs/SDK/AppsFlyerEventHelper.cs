// Stand-in for the maker's SDK AppsFlyerEventHelper (install attribution): each call is recorded
// in a Debug.Log line; whether tracking was stopped is kept.
using UnityEngine;

public static class AppsFlyerEventHelper
{
    public static bool IsTrackingStopped { get; private set; }

    public static void Init(string devKey, string appId)
    {
        Debug.Log("AppsFlyerEventHelper.Init(" + appId + ")");
    }

    public static void StopTracking()
    {
        IsTrackingStopped = true;
        Debug.Log("AppsFlyerEventHelper.StopTracking");
    }
}
