// Stand-in for the maker's SDK FacebookEventHelper (analytics): each event is recorded in a
// Debug.Log line.
using UnityEngine;

public static class FacebookEventHelper
{
    public static void TrackAppActivateEvent()
    {
        Debug.Log("FacebookEventHelper.TrackAppActivateEvent");
    }
}
