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
        Player = new Player(DataDir, Output);
        Player.Boot();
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
