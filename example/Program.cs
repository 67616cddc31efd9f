using System;
using UnityEngine;

/// <summary>
/// Starts the game server stand-in, points the scripts at it, builds the scene and runs the commands
/// read from standard input.
/// </summary>
public static class Program
{
    public static void Main()
    {
        GameServer.Server server = GameServer.Server.Start();
        Environment.SetEnvironmentVariable("GAME_SERVER_URL", server.url);
        Scene.Build();
        PlayerLoop.RunFrame();
        string line;
        while (!PlayerLoop.quit && (line = Console.ReadLine()) != null)
        {
            if (line.Trim() != "")
                Console.WriteLine("> " + line.Trim());
            Commands.Execute(line);
        }
        server.Stop();
    }
}
