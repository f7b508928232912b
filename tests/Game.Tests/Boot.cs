using System;
using System.IO;
using Xunit;

/// <summary>Boots the game through the Player, each test with a data folder of its own.</summary>
public sealed class Boot : IDisposable
{
    public readonly string DataDir = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));
    public readonly StringWriter Output = new StringWriter();
    public readonly Player Player;

    public Boot()
    {
        // The game's statics outlive a boot in one test process: each boot starts as a new run
        // would, with no ad playing, none shown lately and the debug switches off.
        GameManager.IsPlayingInterstitialVideo = false;
        GameManager.IsPlayingFreeRewardVideo = false;
        GameManager.IsDebugFreeHint = false;
        GameManager.IsShopping = false;
        AdsManager.Time_Last_InsertAds = -100f;
        Player = new Player(DataDir, Output);
        Player.Boot();
    }

    /// <summary>Boots in the group given, with the levels before it passed, and starts the level.</summary>
    public static Boot StartLevel(int level, string group = "a")
    {
        var boot = new Boot();
        GameData.SetAbType(group);
        for (int i = 1; i < level; i++)
        {
            GameData.SetSingleLevelStar(i, 3);
        }
        GameData.SetMaxPlayableLevel(level);
        boot.Run("tap LoginPanel OnClickStartGameButton", "wait 2");
        if (level == 1)
        {
            boot.Run("tap TutorialPanelLevel1 OnClickClose", "wait 1");
        }
        return boot;
    }

    /// <summary>Runs the commands and returns what they printed.</summary>
    public string Run(params string[] commands)
    {
        int from = Output.GetStringBuilder().Length;
        foreach (string command in commands)
        {
            Player.Execute(command);
        }
        return Output.ToString().Substring(from);
    }

    public void Dispose()
    {
        Directory.Delete(DataDir, true);
    }
}
