// The start: `dotnet run --project stubs/Player -- --data DIR` boots the game and reads the
// player's commands from standard input, one a line.
using System;

public static class Program
{
    public static int Main(string[] args)
    {
        string dataDir = "data";
        for (int i = 0; i < args.Length - 1; i++)
        {
            if (args[i] == "--data")
            {
                dataDir = args[i + 1];
            }
        }
        var player = new Player(dataDir, Console.Out);
        player.Boot();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            if (!player.Execute(line))
            {
                return 0;
            }
        }
        player.Execute("quit");
        return 0;
    }
}
