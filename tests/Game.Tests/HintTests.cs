/*
 * Plays levels started with Boot.StartLevel to check help lines. It covers what a help tap costs
 * (nothing on a free level, a free hint before a rewarded video) and how a cut snaps onto a help
 * line. It also covers the hint offer after two fails, the crown replays and offers after a
 * result, and the chapter gift. Each test disposes its own Boot and reads stars, crowns and hint
 * counts from GameData, and shown help lines from Slicer2DController's singleton.
 */
using Xunit;

public class HintTests
{
    private static int HelpLines()
    {
        // The tests count one help point entry per help line on screen; 0 means no help is shown.
        return Slicer2DController.Instance.GetHelpPointList().Count;
    }

    [Fact]
    public void HelpOnAFreeLevelCostsNothingAndACutBesideTheLineGetsTheCrown()
    {
        using Boot boot = Boot.StartLevel(2);
        // Level 2 gives help for free, so the hint granted here is still there afterwards.
        GameData.ModFreeHintCount(1);
        string helped = boot.Run("tap GamePlayMainUI OnClickHelp", "wait 1");
        Assert.DoesNotContain("PlayGetFreeRewardVideo", helped);
        Assert.Equal(1, GameData.GetFreeHintCount());
        Assert.Equal(1, HelpLines());
        // The cut at x 0.2, beside the help line, splits the shape 50% and earns the crown for
        // level 2.
        Assert.Contains("Text_Area(Clone): 50%", boot.Run("drag 0.2 4 0.2 -4", "wait 6", "show"));
        Assert.Equal(1, GameData.GetSingleLevelCrown(2));
    }

    [Fact]
    public void HelpSpendsAFreeHintBeforeAVideo()
    {
        using Boot boot = Boot.StartLevel(13);
        // Level 13 is not a free help level: the one hint is spent and no video is requested.
        GameData.ModFreeHintCount(1);
        Assert.DoesNotContain("PlayGetFreeRewardVideo", boot.Run("tap GamePlayMainUI OnClickHelp", "wait 1"));
        Assert.Equal(0, GameData.GetFreeHintCount());
        Assert.Equal(1, HelpLines());
    }

    [Fact]
    public void WithoutHintsHelpWaitsForTheRewardedVideo()
    {
        using Boot boot = Boot.StartLevel(6);
        Assert.Contains("PlayGetFreeRewardVideo(GetHelp)", boot.Run("tap GamePlayMainUI OnClickHelp"));
        // The help line waits for the video to end; it is there after 3 seconds.
        Assert.Equal(0, HelpLines());
        boot.Run("wait 3");
        Assert.Equal(1, HelpLines());
        // Level 6's help line is the diagonal; a cut beside it snaps onto it.
        boot.Run("drag -3 -2.7 3 3.2", "wait 6");
        Assert.Equal(1, GameData.GetSingleLevelCrown(6));
    }

    [Fact]
    public void ACutSnapsOntoAHelpLineOnlyWhenItRunsAlongItsStrip()
    {
        using Boot boot = Boot.StartLevel(26);
        GameData.ModFreeHintCount(1);
        boot.Run("tap GamePlayMainUI OnClickHelp", "wait 1");
        // 0.2 beside the help line (0.1,3.1)-(0,-3.2): within its strip, so it is cut on the line.
        string first = boot.Run("drag 0.2 4 0.2 -4", "wait 1", "show");
        // The two pieces, 8.203 and 7.797, add up to 16.
        Assert.Contains("area 8.203", first);
        Assert.Contains("area 7.797", first);
        // 0.3 above the line (-4.7,-0.1)-(4.8,-0.2) is outside its strip, and it crosses the first.
        string second = boot.Run("drag -4 0.3 4 0.3", "wait 1", "show");
        // 3.517 plus 4.686 is 8.203, the size of the first cut's larger piece.
        Assert.Contains("area 3.517", second);
        Assert.Contains("area 4.686", second);
    }

    [Fact]
    public void TwoFailsBringTheHintOfferForTenSeconds()
    {
        using Boot boot = Boot.StartLevel(6);
        // Two misses at x 1, each given time to settle, bring the offer: two seconds later it can
        // be tapped, and the tap clears the fail count; 11 seconds after that it is gone.
        boot.Run("drag 1 4 1 -4", "wait 6", "drag 1 4 1 -4", "wait 5");
        Assert.DoesNotContain("error", boot.Run("wait 2", "tap hintPlay"));
        Assert.Equal(0, GameData.GetLevelFailCount(6));
        Assert.Contains("error: nothing at hintPlay", boot.Run("wait 11", "tap hintPlay"));
    }

    [Fact]
    public void TheHintOfferPaysForHelpAndIsIgnoredWhileFlying()
    {
        using Boot boot = Boot.StartLevel(6);
        GameData.ModFreeHintCount(1);
        boot.Run("drag 1 4 1 -4", "wait 6", "drag 1 4 1 -4", "wait 5.5");
        // At 5.5 seconds the offer is still flying in, so the tap spends nothing; 1.5 seconds
        // later the same tap pays for help with the hint.
        Assert.DoesNotContain("error", boot.Run("tap hintPlay OnClickHintPlay"));
        Assert.Equal(1, GameData.GetFreeHintCount());
        boot.Run("wait 1.5", "tap hintPlay OnClickHintPlay", "wait 1");
        Assert.Equal(0, GameData.GetFreeHintCount());
        Assert.Equal(1, HelpLines());
    }

    [Fact]
    public void ACrownVideoReplaysTheLevelWithItsHelpLine()
    {
        using Boot boot = Boot.StartLevel(7);
        boot.Run("drag 0.1 4 0.1 -4", "wait 6");
        // A cut at x 0.1 on level 7 earns 2 stars and no crown; the crown video restarts the level
        // with its help line, and the same cut then takes the crown.
        Assert.Equal(2, GameData.GetSingleLevelStar(7));
        Assert.Contains("PlayGetFreeRewardVideo(GetCrown)", boot.Run("tap GamePlayMainUI OnClickBtnCrownVideo", "wait 3"));
        Assert.Equal(1, HelpLines());
        boot.Run("drag 0.1 4 0.1 -4", "wait 6");
        Assert.Equal(1, GameData.GetSingleLevelCrown(7));
    }

    [Fact]
    public void OnAFreeHelpLevelTheCrownReplayNeedsNoVideo()
    {
        using Boot boot = Boot.StartLevel(3);
        // Level 3 gives its crown replay for free, so the result bar offers it without a video.
        Assert.Contains("playing Canvas/GamePlayMainUI/Bottom: ResultBottomBarCrownFree", boot.Run("drag 0.1 4 0.1 -4", "wait 6", "show"));
        Assert.DoesNotContain("PlayGetFreeRewardVideo", boot.Run("tap GamePlayMainUI OnClickBtnCrownFree", "wait 1"));
        Assert.Equal(1, HelpLines());
    }

    [Fact]
    public void TheWatchVideoOfferStoresTheCrownAndNoThanksTheRealResult()
    {
        using (Boot boot = Boot.StartLevel(7, "b"))
        {
            // In group b, a pass at x 0.15 stores 0 stars while the perfect offer is up; watching
            // stores the crown and 3 stars, while declining stores the 1 star the cut earned.
            Assert.Contains("playing Canvas/GamePlayMainUI/WatchVideoGetPerfect/ResultAdspushStar: ResultAdspushStar1", boot.Run("drag 0.15 4 0.15 -4", "wait 6", "show"));
            Assert.Equal(0, GameData.GetSingleLevelStar(7));
            boot.Run("tap WatchVideoGetPerfect OnClickWatchVideoGetPerfectButton", "wait 3");
            Assert.Equal(1, GameData.GetSingleLevelCrown(7));
            Assert.Equal(3, GameData.GetSingleLevelStar(7));
        }
        using (Boot boot = Boot.StartLevel(7, "b"))
        {
            boot.Run("drag 0.15 4 0.15 -4", "wait 6", "tap WatchVideoGetPerfect OnClickNoThanksButton", "wait 3");
            Assert.Equal(0, GameData.GetSingleLevelCrown(7));
            Assert.Equal(1, GameData.GetSingleLevelStar(7));
        }
    }

    [Fact]
    public void TheGiftGivesOneHintAndUnlocksTheScreenForTheNewChapter()
    {
        using Boot boot = Boot.StartLevel(12);
        string settled = boot.Run("drag 0 4 0 -4", "wait 6", "show");
        // Level 12 completes the chapter at 12 of 12, and the gift waits to be opened.
        Assert.Contains("textChapterProgress: 12/12", settled);
        Assert.Contains("playing Canvas/GamePlayMainUI/Gift: OpenGiftIdle", settled);
        // The screen is locked until the gift is collected.
        Assert.Contains("Text_LevelId: Level 12", boot.Run("tap GamePlayMainUI OnClickNextLevel", "wait 2", "show"));
        // Collecting the gift gives one free hint; Next then plays the unlock effect and opens the
        // level screen.
        boot.Run("tap collectButton MoveGiftHintButton", "wait 1");
        Assert.Equal(1, GameData.GetFreeHintCount());
        string next = boot.Run("tap GamePlayMainUI OnClickNextLevel", "wait 2", "show");
        Assert.Contains("play effect unlockStage", next);
        Assert.Contains("screen: LevelPanel", next);
    }

    [Fact]
    public void AfterLevel12TheGiftOpensStoryModeInTheWatchVideoUnlockGroup()
    {
        using Boot boot = Boot.StartLevel(12, "b");
        boot.Run("drag 0 4 0 -4", "wait 6", "tap collectButton MoveGiftHintButton", "wait 1");
        // In group b, collecting the gift also opens the story mode dialog.
        Assert.Contains("dialogs: StoryModeOpenDialog", boot.Run("show"));
        Assert.Equal(1, GameData.GetFreeHintCount());
        // A second pass of the chapter's last level brings no second gift.
        string again = boot.Run("tap StoryModeOpenDialog OnClickClose", "wait 1", "tap GamePlayMainUI OnClickReset", "wait 2", "drag 0 4 0 -4", "wait 6", "show");
        // The replay still reaches the perfect banner, with neither a gift nor the dialog.
        Assert.Contains("playing Canvas/GamePlayMainUI/ResultBannerPerfect", again);
        Assert.DoesNotContain("Gift:", again);
        Assert.DoesNotContain("dialogs: StoryModeOpenDialog", again);
    }
}
