using System;
using System.Linq;
using UnityEngine;

namespace Example
{
    /// <summary>
    /// Starts the game at its first scene (or the scene named as the argument) and plays the
    /// commands read from standard input, one a line, printing the screen after each.
    /// </summary>
    static class Program
    {
        static int Main(string[] args)
        {
            var game = new Game(args.Contains("--flat"));
            Console.Write(game.Start(args.FirstOrDefault(a => !a.StartsWith("--")) ?? Game.FirstScene));
            string line;
            while (!Engine.QuitRequested && (line = Console.ReadLine()) != null)
            {
                Console.WriteLine("> " + line);
                Console.Write(game.Command(line));
            }
            // End of input quits; the engine saves the player's prefs at quit.
            if (!Engine.QuitRequested) PlayerPrefs.Save();
            return 0;
        }
    }
}
