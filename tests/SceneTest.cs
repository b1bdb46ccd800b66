using System;
using System.IO;
using GameDataEditor;
using StandIn;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from a cleared engine, fresh saved data in a temporary folder and the example's
/// scenes; Load builds a scene as the example does and runs it.
/// </summary>
public abstract class SceneTest : IDisposable
{
    protected readonly StringWriter Output = new StringWriter();
    readonly TextWriter console = Console.Out;
    readonly string folder = Path.Combine(Path.GetTempPath(), "gun-game-tests", Guid.NewGuid().ToString("N"));

    protected SceneTest()
    {
        Host.Clear();
        Application.persistentDataPath = folder;
        PlayerPrefs.DeleteAll();
        GetAllData.GameData[0].ResetAll();
        foreach (GDEGunClassData gun in GetAllData.Guns)
        {
            gun.ResetAll();
        }
        Scenes.Register();
        Console.SetOut(Output);
    }

    /// <summary>Builds the scene and runs it for the given seconds (one frame at least).</summary>
    protected static void Load(string scene, float seconds = 1f)
    {
        Host.Load(scene);
        Host.Frame();
        Host.Run(seconds);
    }

    /// <summary>An object of the current scene by name, inactive ones too.</summary>
    protected static GameObject Obj(string name)
    {
        return GameObject.Find(name) ?? Scenes.Built[name];
    }

    /// <summary>One example command, followed by its frame.</summary>
    protected static void Command(string line)
    {
        Program.Run(line);
    }

    public void Dispose()
    {
        Console.SetOut(console);
        Host.Clear();
        if (Directory.Exists(folder)) Directory.Delete(folder, true);
    }
}
