using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts from a reset engine, keeps the lines it prints, and fails on a script's exception.
public abstract class EngineTest : IDisposable
{
    protected readonly List<string> lines = new List<string>();

    protected EngineTest()
    {
        Driver.Reset();
        Driver.Output = lines.Add;
    }

    public void Dispose()
    {
        string exception = lines.Find(line => line.StartsWith("exception"));
        Assert.True(exception == null, exception);
    }

    // A user's commands to Play, one a line.
    protected static void Do(params string[] commands)
    {
        foreach (string command in commands)
        {
            Commands.Run(command);
        }
    }

    protected static GameObject Find(string name)
    {
        return Driver.Find(name);
    }

    protected static T Find<T>(string name)
    {
        return Driver.Find(name).GetComponent<T>();
    }
}
