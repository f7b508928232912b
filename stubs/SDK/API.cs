// Stand-in for the maker's SDK API: the GDPR callbacks and the cross-promotion view. Each call is
// recorded in a Debug.Log line; whether the cross-promotion is shown is kept.
using UnityEngine;

public static class API
{
    public static bool IsCrossPromoShown { get; private set; }

    public static void StartGame()
    {
        Debug.Log("API.StartGame");
    }

    public static void GDPR_MT(int type, string value)
    {
        Debug.Log("API.GDPR_MT(" + type + ", " + value + ")");
    }

    public static void ShowNewCrossForCenterBottomHop(int index, RectTransform view)
    {
        IsCrossPromoShown = true;
        Debug.Log("API.ShowNewCrossForCenterBottomHop(" + index + ", " + (view == null ? "null" : view.name) + ")");
    }

    public static void HideNewCrossHop()
    {
        IsCrossPromoShown = false;
        Debug.Log("API.HideNewCrossHop");
    }
}
