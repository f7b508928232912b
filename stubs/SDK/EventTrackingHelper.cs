// Stand-in for the maker's SDK EventTrackingHelper (analytics): each event is recorded in a
// Debug.Log line.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class EventTrackingHelper
{
    public static void TrackEvent(string eventName, Dictionary<string, string> parameters = null)
    {
        string text = parameters == null ? string.Empty : string.Join(", ", parameters.Select(p => p.Key + "=" + p.Value));
        Debug.Log("EventTrackingHelper.TrackEvent " + eventName + " {" + text + "}");
    }

    public static void TrackPurchaseEvent(float price, string currency, string productId, string itemName)
    {
        Debug.Log("EventTrackingHelper.TrackPurchaseEvent " + price + " " + currency + " " + productId + " " + itemName);
    }

    public static void TrackSearchEvent()
    {
        Debug.Log("EventTrackingHelper.TrackSearchEvent");
    }

    public static void TrackAddToWishList()
    {
        Debug.Log("EventTrackingHelper.TrackAddToWishList");
    }

    public static void TrackAddToCartEvent()
    {
        Debug.Log("EventTrackingHelper.TrackAddToCartEvent");
    }

    public static void TrackTutorialCompleteEvent(string contentId, string content)
    {
        Debug.Log("EventTrackingHelper.TrackTutorialCompleteEvent " + contentId + " " + content);
    }

    public static void TrackLevelAchievedEvent(int level)
    {
        Debug.Log("EventTrackingHelper.TrackLevelAchievedEvent " + level);
    }
}
