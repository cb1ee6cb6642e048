using System;
using System.IO;
using jp.co.mti.gaia.android.sdk.unity;
using UnityEngine;
using Xunit;

// The scripts share static state: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from an empty scene and a new stand-in of the SDK's Android side, and leaves the scene empty.
/// </summary>
public abstract class SceneTest : IDisposable
{
    protected SceneTest()
    {
        Scene.Clear();
        GaiaUnityActivity.sInstance = new GaiaUnityActivity();
    }

    public virtual void Dispose()
    {
        Scene.Clear();
    }

    protected static GaiaUnityActivity Native
    {
        get { return GaiaUnityActivity.sInstance; }
    }

    protected static T At<T>(string path)
    {
        return GameObject.Find(path).GetComponent<T>();
    }

    /// <summary>Runs frames for a fifth of a second, long enough for a request on loopback.</summary>
    protected static void Frames()
    {
        for (int frame = 0; frame < 20; frame++)
        {
            Scene.Frame();
            System.Threading.Thread.Sleep(10);
        }
    }

    /// <summary>What the action writes to the console (the engine's log).</summary>
    protected static string ConsoleOf(Action action)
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
