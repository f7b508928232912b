// Part of the maker's SDK stand-in (no counterpart in the SDK): the hidden object that runs the
// SDK's delayed callbacks (an ad's end) on the engine's unscaled clock.
using System;
using System.Collections;
using UnityEngine;

public class WJSdkRunner : MonoBehaviour
{
    private static WJSdkRunner sInstance;

    /// <summary>
    /// Runs the action once the given real (unscaled) seconds have passed; ads freeze
    /// Time.timeScale, so scaled time would never reach the end of an interstitial.
    /// </summary>
    public static void RunAfterRealtime(float seconds, Action action)
    {
        // The host may destroy every object between runs: make the runner again if it is gone.
        if (sInstance == null)
        {
            GameObject go = new GameObject("WJSdkRunner");
            DontDestroyOnLoad(go);
            sInstance = go.AddComponent<WJSdkRunner>();
        }
        sInstance.StartCoroutine(WaitRealtime(seconds, action));
    }

    private static IEnumerator WaitRealtime(float seconds, Action action)
    {
        float end = Time.realtimeSinceStartup + seconds;
        while (Time.realtimeSinceStartup < end)
        {
            yield return null;
        }
        action();
    }
}
