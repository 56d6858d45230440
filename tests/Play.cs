using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine's scene, time and store are one per process.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the example with a store of its own and runs typed commands through it, returning what
/// they print.
/// </summary>
public abstract class Play : IDisposable
{
    readonly string store = Path.GetTempFileName();

    protected Play()
    {
        PlayerPrefs.path = store;
        Time.timeScale = 1f;
    }

    public void Dispose()
    {
        File.Delete(store);
    }

    protected string Start()
    {
        return Capture(Program.Start);
    }

    // From the title to a run.
    protected string StartRun()
    {
        return Start() + Run("click ButtonManager.ClickPlay", "click ButtonManager.TapOnControls");
    }

    protected string Run(params string[] lines)
    {
        return Capture(() =>
        {
            foreach (string line in lines)
            {
                Program.Run(line);
            }
        });
    }

    static string Capture(Action action)
    {
        TextWriter console = Console.Out;
        var output = new StringWriter();
        Console.SetOut(output);
        try
        {
            action();
        }
        finally
        {
            Console.SetOut(console);
        }
        return output.ToString();
    }

    protected static T Find<T>() where T : UnityEngine.Object
    {
        return UnityEngine.Object.FindObjectOfType<T>();
    }

    protected static bool Shown(string name)
    {
        return Host.objects.Exists(go => go.name == name && go.activeInHierarchy);
    }
}
