using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts each test from a clean world: empty engine, fresh saved prefs in a temporary folder,
/// the game's static state as on a first start.
/// </summary>
public abstract class World : IDisposable
{
    protected readonly string PrefsFile = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"), "prefs.txt");

    protected World()
    {
        Environment.SetEnvironmentVariable("UNITY_PLAYERPREFS", PrefsFile);
        Engine.Reset();
        Global.Audio = null;
        Global.Configuration = new SaveManager();
        Global.CurrentScene = Global.PreviousScene = SceneType.None;
        InputManager.Reset();
        TranslationManager.SelectLanguage(SystemLanguage.English);
    }

    /// <summary>A mouse press at a screen point, then its release: one frame each.</summary>
    protected static void Press(Vector3 at)
    {
        Input.mousePosition = at;
        Input.SetMouseButton(true);
        Engine.Step();
        Input.SetMouseButton(false);
        Engine.Step();
    }

    public void Dispose()
    {
        if (Directory.Exists(Path.GetDirectoryName(PrefsFile))) Directory.Delete(Path.GetDirectoryName(PrefsFile), true);
    }
}
