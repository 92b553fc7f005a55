using UnityEngine;
using UnityEngine.SceneManagement;

public delegate void GameEventHandler();
public delegate void GameIntEventHandler(int value);

/// <summary>
/// Scenes of the game; each value is the name of its scene. Chapter01_01..Chapter04_03 are 1..12
/// in a row (WindowSecretItem uses the number as the secret's slot).
/// </summary>
public enum SceneType
{
    None,
    Chapter01_01,
    Chapter01_02,
    Chapter01_03,
    Chapter02_01,
    Chapter02_02,
    Chapter02_03,
    Chapter03_01,
    Chapter03_02,
    Chapter03_03,
    Chapter04_01,
    Chapter04_02,
    Chapter04_03,
    Start,
    Chapters,
    Chapters_Test,
    Chapter_Secret,
    Chapter_End,
    Tell_Us,
    Credits
}

/// <summary>
/// Game-wide state: the audio singleton, the saved configuration, the current and previous scene
/// and the language. The configuration is loaded the first time the game touches this class.
/// </summary>
public static class Global
{
    public static AudioManager Audio;
    public static SaveManager Configuration;
    public static SceneType CurrentScene;
    public static SceneType PreviousScene;
    public static SystemLanguage CurrentLanguage;

    static Global()
    {
        Configuration = new SaveManager();
        CurrentLanguage = Application.systemLanguage;

        if (!string.IsNullOrEmpty(SceneManager.GetActiveScene().name))
        {
            CurrentScene = GetCurrentSceneType();
        }
    }

    /// <summary>
    /// The scene type named by the active scene; throws if the name is not a SceneType.
    /// </summary>
    public static SceneType GetCurrentSceneType()
    {
        return SaveManager.ToEnum<SceneType>(SceneManager.GetActiveScene().name);
    }

    /// <summary>
    /// Remembers the scene being left and loads the scene of that type.
    /// </summary>
    public static void LoadScene(SceneType scene)
    {
        PreviousScene = CurrentScene;
        CurrentScene = scene;
        SceneManager.LoadScene(scene.ToString());
    }
}
