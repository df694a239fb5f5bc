// The start: plays the host's part. Loads the main menu, then reads standard input one line a
// frame and prints what changed on screen; PlayerPrefs live where a Unity build on Linux keeps
// them, under the user's config folder.
using System;
using System.IO;
using UnityEngine;

public static class Program
{
    public static void Main()
    {
        string prefs = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData, Environment.SpecialFolderOption.DoNotVerify), "unity3d", "DefaultCompany", "Game", "prefs");
        var runner = new Runner(prefs);
        foreach (string line in runner.Step("")) Console.WriteLine(line);
        string input;
        while (!Host.quit && (input = Console.ReadLine()) != null)
        {
            foreach (string line in runner.Step(input)) Console.WriteLine(line);
        }
        if (!Host.quit) Application.Quit();
    }
}
