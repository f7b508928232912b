/*
 * Checks that a fresh boot prints the home screen with zero crown and star totals and that tapping
 * an unknown path reports an error line.
 */
using Xunit;

public class PlayerTests
{
    [Fact]
    public void BootShowsTheHomeScreenWithItsTotals()
    {
        using var boot = new Boot();
        string screen = boot.Output.ToString();
        Assert.Contains("screen: LoginPanel", screen);
        Assert.Contains("Top/Crown/textCrownCount: 0", screen);
        Assert.Contains("Top/Star/textStarCount: 0", screen);
        Assert.Contains("error: nothing at NoSuchButton", boot.Run("tap NoSuchButton"));
    }
}
