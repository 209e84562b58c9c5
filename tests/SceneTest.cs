using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine stand-in and Database are static, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts in a new empty scene with the save data reset.</summary>
public abstract class SceneTest
{
    protected SceneTest()
    {
        Engine.NewScene();
        Database.Instance.Reset();
    }

    protected static GameObject Area(BusStopScript stop)
    {
        return stop.transform.Find("Area").gameObject;
    }

    /// <summary>What Debug.Log printed while the action ran.</summary>
    protected static string Log(Action action)
    {
        TextWriter console = Console.Out;
        StringWriter log = new StringWriter();
        Console.SetOut(log);
        try
        {
            action();
        }
        finally
        {
            Console.SetOut(console);
        }
        return log.ToString();
    }
}
