/*
 * Tests lives in group "b" through the home screen, levels, the add-life dialog and the quit
 * dialog. StartLevel switches group, opens level 2, puts the next refill 600 seconds ahead so none
 * lands during the test, sets the life count and starts playing, which spends one life. Now reads
 * LivesSystem's own clock, so refill times written by a test match the times the game compares
 * against. Other tests quit and boot a new Player to check lives earned while the game was closed.
 */
using Xunit;

/// <summary>Lives in the life-only variant (group "b"): spending, refilling, buying, quitting.</summary>
public class LivesTests
{
    private static long Now()
    {
        // Tests compare against this clock rather than the system time.
        return LivesSystem.Instance.NowTimeSeconds();
    }

    /// <summary>Boots in group b and starts level 2 (no tutorial) with the given lives.</summary>
    private static Boot StartLevel(int lives)
    {
        Boot boot = new Boot();
        boot.Run("tap LoginPanel OnClickSwitchAB");
        GameData.SetMaxPlayableLevel(2);
        GameData.SetNextLifeRefillTime(Now() + 600);
        // The delta assumes a fresh boot holds 25 lives; for example StartLevel(1) adds -24,
        // leaving 1, and starting the level spends it, leaving 0.
        GameData.ModLivesCount(lives - 25);
        boot.Run("tap LoginPanel OnClickStartGameButton", "wait 2");
        return boot;
    }

    [Fact]
    public void StartRetryAndAFailTakeALifeAndQuittingBeforeACutGivesItBack()
    {
        using Boot boot = StartLevel(25);
        Assert.Equal(24, GameData.GetLivesCount());
        // The refill stays within 600 seconds of now; the lower bound leaves room for the time the
        // commands took.
        Assert.InRange(GameData.GetNextLifeRefillTime() - Now(), 590, 600);
        Assert.Contains("LifeNode/textLifeCount: 24/25", boot.Run("show"));

        // A cut at x = 1.5 fails and costs a life (24 to 23), and the retry below costs one more
        // (22).
        boot.Run("drag 1.5 4 1.5 -4", "wait 8");
        Assert.Equal(23, GameData.GetLivesCount());
        Assert.Contains("LifeNode/textLifeCount: 22/25", boot.Run("tap GamePlayMainUI OnClickReset", "wait 2", "show"));

        boot.Run("tap GamePlayMainUI OnClickQuit", "wait 2");
        // Quitting before any cut gives the retry's life back: 22 becomes 23.
        Assert.Equal(23, GameData.GetLivesCount());
    }

    [Fact]
    public void LivesEarnedWhileClosedComeBackAndNeverPass25()
    {
        using Boot boot = new Boot();
        GameData.SetAbType("b");
        GameData.ModLivesCount(-5);
        // The refill is due 1500 seconds ago with 20 lives stored.
        long due = Now() - 1500;
        GameData.SetNextLifeRefillTime(due);
        boot.Run("quit");

        // Closed for 1500 s past the due time: three lives, and the next one due in 300 s.
        new Player(boot.DataDir, boot.Output).Boot();
        // Refills land at due, due + 600 and due + 1200, all before now, giving 20 + 3 = 23 lives;
        // the next one is at due + 1800, which is 300 seconds from now, so the timer reads 04:xx
        // or 05:00.
        Assert.Equal(23, GameData.GetLivesCount());
        Assert.Equal(due + 1800, GameData.GetNextLifeRefillTime());
        string screen = boot.Run("show");
        Assert.Contains("LifeNode/textLifeCount: 23/25", screen);
        Assert.Matches("LifeNode/textLifeTime: 0[45]:[0-9][0-9]", screen);

        GameData.ModLivesCount(-20);
        // A refill overdue by 100000 seconds would give far more than the 22 missing lives, yet
        // the count stops at 25, and the timer is hidden when full.
        GameData.SetNextLifeRefillTime(Now() - 100000);
        screen = boot.Run("wait 1", "show");
        Assert.Equal(25, GameData.GetLivesCount());
        Assert.Contains("LifeNode/textLifeCount: 25/25", screen);
        Assert.DoesNotContain("textLifeTime", screen);

        // With no change of lives after a boot, the home screen still shows the count.
        boot.Run("quit");
        new Player(boot.DataDir, boot.Output).Boot();
        Assert.Contains("LifeNode/textLifeCount: 25/25", boot.Run("show"));
    }

    [Fact]
    public void AddLifeDialogBuysWithGoldGivesThreeForAVideoAndShowsRefills()
    {
        using Boot boot = new Boot();
        boot.Run("tap LoginPanel OnClickSwitchAB", "tap LoginPanel OnClickEmptyEnergy");
        // With no lives, starting opens the add-life dialog instead of the level.
        string screen = boot.Run("tap LoginPanel OnClickStartGameButton", "wait 1", "show");
        Assert.Contains("AddLifeDialog(Clone)/textLives: 0/25", screen);
        Assert.DoesNotContain("GamePlayMainUI", screen);

        // Gold short: the shop opens and nothing is bought.
        Assert.Contains("dialogs: AddLifeDialog, ShopDialog", boot.Run("tap AddLifeDialog OnClickBuyOne", "wait 1", "show"));
        Assert.Equal(0, GameData.GetLivesCount());

        boot.Run("tap LoginPanel OnClickAdd1000G", "tap AddLifeDialog OnClickBuyOne", "wait 1");
        Assert.Equal(1, GameData.GetLivesCount());
        // One life costs 25 gold: 1000 becomes 975.
        Assert.Equal(975, GameData.GetGoldCount());

        boot.Run("tap AddLifeDialog OnClickGetOneByWatchVideo", "wait 3");
        // A video gives three lives, 1 becoming 4.
        Assert.Equal(4, GameData.GetLivesCount());

        // A life refilled while the dialog is open shows the new count.
        GameData.SetNextLifeRefillTime(Now() - 1);
        Assert.Contains("AddLifeDialog(Clone)/textLives: 5/25", boot.Run("wait 1", "show"));
    }

    [Fact]
    public void WithNoLivesLeftRetryNextAndAFailOpenTheDialogInstead()
    {
        using Boot boot = StartLevel(1);
        // StartLevel(1) leaves no lives once the level has started.
        Assert.Equal(0, GameData.GetLivesCount());

        Assert.Contains("dialogs: AddLifeDialog", boot.Run("tap GamePlayMainUI OnClickReset", "wait 1", "show"));
        boot.Run("tap AddLifeDialog OnClickClose", "wait 1");
        Assert.Contains("dialogs: AddLifeDialog", boot.Run("tap GamePlayMainUI OnClickNextLevel", "wait 1", "show"));
        boot.Run("tap AddLifeDialog OnClickClose", "wait 1");
        // Opening the dialog from retry or next takes no life; the count is still 0.
        Assert.Equal(0, GameData.GetLivesCount());

        // A failed cut with no lives: the dialog, and closing it leaves the level.
        boot.Run("drag 1.5 4 1.5 -4", "wait 6");
        Assert.True(GameManager.IsFailed);
        Assert.Contains("dialogs: AddLifeDialog", boot.Run("show"));
        Assert.Contains("screen: LevelPanel", boot.Run("tap AddLifeDialog OnClickClose", "wait 2", "show"));
        Assert.Equal(0, GameData.GetLivesCount());
    }

    [Fact]
    public void QuitLevelDialogStopsCuttingThenKeepsPlayingOrLeavesForALife()
    {
        using Boot boot = StartLevel(25);
        QuitLevelDialog.ShowDialog("Quit?");
        string screen = boot.Run("wait 1", "show");
        Assert.Contains("QuitLevelDialog(Clone)/lblMsg: Quit?", screen);
        Assert.Contains("QuitLevelDialog(Clone)/textLifeCount: 24/25", screen);
        // While the quit dialog is open a drag cuts nothing, so no second piece clone appears.
        Assert.DoesNotContain("(Clone) (1)", boot.Run("drag 0 4 0 -4", "wait 1", "show"));

        // After Keep Playing, the same drag makes a second piece, named with the " (1)" suffix.
        Assert.Contains("(Clone) (1)", boot.Run("tap QuitLevelDialog OnClickKeepPlaying", "wait 1", "drag 0 4 0 -4", "wait 1", "show"));

        QuitLevelDialog.ShowDialog("Quit?");
        boot.Run("wait 1", "tap QuitLevelDialog OnClickExit");
        // Exiting after a cut costs a life on top of the one spent to start: 24 becomes 23.
        Assert.Equal(23, GameData.GetLivesCount());
        Assert.Contains("screen: LevelPanel", boot.Run("wait 2", "show"));
    }
}
