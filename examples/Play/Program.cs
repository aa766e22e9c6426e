using System;
using UnityEngine;

// Unity's player in this repo's place: loads the first scene, then runs frames for each command read.
public static class Program
{
    public static void Main(string[] args)
    {
        Start(args.Length > 0 ? args[0] : "Menu");
        string line;
        while (!Driver.Quit && (line = Console.ReadLine()) != null)
        {
            try
            {
                Commands.Run(line);
            }
            catch (FormatException)
            {
                Driver.Output("not a number in: " + line);
            }
        }
    }

    // Loads the scene and runs its first frame, so that its scripts have started.
    public static void Start(string scene)
    {
        Scenes.Register();
        Driver.Load(scene);
        Driver.Frame();
    }
}
