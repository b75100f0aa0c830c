using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Drives the example host as a player would: a fresh start of a scene, then typed commands.
public static class Play
{
    public static void Start(string scene)
    {
        PlayerPrefs.DeleteAll();
        Engine.ContentRoot = AppContext.BaseDirectory;
        Host.Start(scene);
    }

    // Runs the commands and returns what they report and what the game logged meanwhile.
    public static string Do(params string[] commands)
    {
        return Capture(() =>
        {
            foreach (string line in commands)
            {
                Console.WriteLine(Host.Do(line));
            }
        });
    }

    public static string Capture(Action action)
    {
        TextWriter old = Console.Out;
        var log = new StringWriter();
        Console.SetOut(log);
        try
        {
            action();
        }
        finally
        {
            Console.SetOut(old);
        }
        return log.ToString();
    }

    public static T Get<T>(string name) where T : Component
    {
        return Host.Find(name).GetComponent<T>();
    }

    public static string Show(string name)
    {
        return Host.Do("show " + name);
    }
}
