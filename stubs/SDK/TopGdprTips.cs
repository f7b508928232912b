// Stand-in for the maker's SDK TopGdprTips (the consent banner at the top of the screen): no
// banner is shown; its flags are kept as the game sets them; Create is recorded in a Debug.Log line.
using System;
using UnityEngine;

public static class TopGdprTips
{
    public static bool isshow;

    /// <summary>While true, interstitials skip their cooldown (AdsManager).</summary>
    public static bool ButtonShow;

    public static void Create(Action startGame, Action<int, string> onConsent)
    {
        Debug.Log("TopGdprTips.Create");
    }
}
