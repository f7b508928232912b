// Stand-in for the maker's SDK Gdpr (the consent dialog): the player is outside the EU, so no
// dialog is shown and tracking consent stays given; each call is recorded in a Debug.Log line.
using System;
using UnityEngine;

public static class Gdpr
{
    public static bool IsEu()
    {
        return false;
    }

    /// <summary>Whether tracking is consented to.</summary>
    public static bool MTIsOpen()
    {
        return true;
    }

    public static void ShowOnAppLaunch(Action startGame, Action<int, string> onConsent)
    {
        Debug.Log("Gdpr.ShowOnAppLaunch");
    }

    public static void ChangeToThis(int page, Action startGame, Action<int, string> onConsent)
    {
        Debug.Log("Gdpr.ChangeToThis(" + page + ")");
    }
}
