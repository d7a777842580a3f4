using System;
using UnityEngine;

// The console start: plays the game from the Loading scene and answers commands read from standard input.
public static class Program
{
    public static int Main(string[] args)
    {
        PlayerPrefs.SetInt("LoadLevel", args.Length > 0 ? int.Parse(args[0]) : -1);
        Console.WriteLine(Commands.Start());
        string line;
        while (!Application.quit_requested && (line = Console.ReadLine()) != null)
            Console.WriteLine(Commands.Execute(line));
        return 0;
    }
}
