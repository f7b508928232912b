// Stand-in for the maker's SDK Enums: the ad kinds reported to WJUtils.onAdsClick.
public static class Enums
{
    public enum ADS_TYPE
    {
        BANNER,
        INTERSTITIAL,
        REWARDEDVIDEO,
        NONADS,
    }

    public enum ADS_CLICK
    {
        BANNER,
    }
}
