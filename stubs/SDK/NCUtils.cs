// Stand-in for the maker's SDK NCUtils (the system share sheet): the share is recorded in a
// Debug.Log line.
using UnityEngine;

public static class NCUtils
{
    public static void ShareMore(string text, string url, string imagePath)
    {
        Debug.Log("NCUtils.ShareMore(\"" + text + "\", " + url + ", " + imagePath + ")");
    }
}
