/*
 * Starts levels through the Boot harness to check tutorial panels: which panel opens for a given
 * highest playable level, that it blocks cuts while its demo loops, that closing it lets the
 * player cut, and that failing a tutorial level twice opens it again.
 */
using System.Text.RegularExpressions;
using Xunit;

public class TutorialTests
{
    [Theory]
    [InlineData(1, "TutorialPanelLevel1")]
    [InlineData(4, "TutorialPanelLevel25")]
    [InlineData(25, "TutorialPanelLevel13")]
    public void TutorialOpensOverALockedGameLoopsAndClosesToLetThePlayerCut(int level, string panel)
    {
        using var boot = new Boot();
        // Level 4 opens TutorialPanelLevel25 and level 25 opens TutorialPanelLevel13, so the panel
        // number is not the level number.
        GameData.SetMaxPlayableLevel(level);

        // A cut while the tutorial is open does nothing; the demo loops every few seconds.
        string open = boot.Run("tap LoginPanel OnClickStartGameButton", "drag 0 4 0 -4", "wait 30", "show");
        Assert.Contains("screen: GamePlayMainUI, TipsPanel, " + panel + "(Clone)", open);
        Assert.DoesNotContain("[Exception]", open);
        Assert.DoesNotContain("play effect cut", open);
        // Thirty seconds of waiting must give at least four scanEnd effects from the looping demo.
        Assert.True(Regex.Matches(open, "play effect scanEnd").Count >= 4);

        boot.Run("tap " + panel + " OnClickClose", "wait 1");
        Assert.DoesNotContain(panel, boot.Run("show"));
        // After the panel closes, the same drag now plays the cut effect.
        Assert.Contains("play effect cut", boot.Run("drag 0 4 0 -4"));
    }

    [Fact]
    public void ATutorialLevelFailedTwiceShowsItsTutorialAgain()
    {
        using var boot = new Boot();
        boot.Run("tap LoginPanel OnClickStartGameButton", "wait 1", "tap TutorialPanelLevel1 OnClickClose", "wait 1");

        // The drag at x 1.5 loses the level; the first loss leaves the tutorial closed, and only
        // the second reopens it.
        Assert.Contains("play effect lose", boot.Run("drag 1.5 4 1.5 -4", "wait 6"));
        Assert.DoesNotContain("TutorialPanelLevel1", boot.Run("show"));

        Assert.Contains("play effect lose", boot.Run("drag 1.5 4 1.5 -4", "wait 6"));
        Assert.Contains("TutorialPanelLevel1(Clone)", boot.Run("show"));
    }
}
