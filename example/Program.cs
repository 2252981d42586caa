// The start: builds the main scene, runs it to its main menu, then reads the player's input from
// standard input, a line each (see README.md), running a frame after each. At the end of the input
// the prefs are saved.
using System;
using System.Globalization;
using UnityEngine;

public static class Program
{
    public static void Main()
    {
        MainScene.Load();
        Host.Frame();
        Host.Frame();
        string shown = null;
        for (string line; ; )
        {
            if (MainScene.Top.name != shown)
            {
                shown = MainScene.Top.name;
                Console.WriteLine("== " + shown);
            }
            if ((line = Console.ReadLine()) == null)
                break;
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0 || words[0].StartsWith("#"))
                continue;
            Console.WriteLine("> " + line.Trim());
            if (words[0] == "wait")
                Host.Run(float.Parse(words[1], CultureInfo.InvariantCulture));
            else if (words[0] == "show")
                MainScene.Show();
            else if (words[0] == "drop")
                MainScene.Drop(words[1], words[2]);
            else
                MainScene.Tap(words[0], words.Length > 1 ? words[1] : null);
            Host.Frame();
        }
        PlayerPrefs.Save();
    }
}
