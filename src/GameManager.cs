/*
 * Sets up each chapter scene. It replaces any GameScreen object with a fresh one from the
 * Prefabs/GameScreen resource, shows or hides its UI for the current scene, and picks the scene's
 * music and volume through Global.Audio. It also holds the selected object name, whose setter
 * raises OnSelectedObject, and pauses or resumes the game through Time.timeScale.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameManager : MonoBehaviour
{
    #region Events

    public static event GameEventHandler OnSelectedObject;
    #endregion

    private static string selectedObject;

    //Variable estática.
    public static string SelectedObject
    {
        get { return selectedObject; }
        set
        {
            // The event fires on every assignment, even when the value is unchanged or null.
            selectedObject = value;

            if (OnSelectedObject != null) OnSelectedObject();
        }
    }

    #region MonoBehaviour

    private void Start()
    {
        //Instanciar - Game Screen
        var goGameScreen = GameObject.Find("GameScreen");

        if (goGameScreen != null)
        {
            // Destroy takes effect at the end of the frame, so the old GameScreen still exists for
            // the rest of this Start.
            Destroy(goGameScreen);
        }

        Instantiate(Resources.Load("Prefabs/GameScreen"), Vector3.zero, Quaternion.identity);

        // Only Chapter02_01 hides the UI; scene types with no case keep the prefab's default
        // state.
        switch (Global.CurrentScene)
        {
            case SceneType.Chapter01_01:
                GameScreen.Instance.UI.SetActive(true);
                break;
            case SceneType.Chapter01_02:
                GameScreen.Instance.UI.SetActive(true);
                break;
            case SceneType.Chapter01_03:
                GameScreen.Instance.UI.SetActive(true);
                break;
            case SceneType.Chapter02_01:
                GameScreen.Instance.UI.SetActive(false);
                break;
            case SceneType.Chapter02_02:
                GameScreen.Instance.UI.SetActive(true);
                break;
            case SceneType.Chapter02_03:
                GameScreen.Instance.UI.SetActive(true);
                break;
            case SceneType.Chapter03_01:
                GameScreen.Instance.UI.SetActive(true);
                break;
            case SceneType.Chapter03_02:
                GameScreen.Instance.UI.SetActive(true);
                break;
            case SceneType.Chapter03_03:
                GameScreen.Instance.UI.SetActive(true);
                break;
            case SceneType.Chapter04_01:
                GameScreen.Instance.UI.SetActive(true);
                break;
            case SceneType.Chapter04_02:
                GameScreen.Instance.UI.SetActive(true);
                break;
            case SceneType.Chapter04_03:
                GameScreen.Instance.UI.SetActive(true);
                break;

        }

        SetMusic();
    }

    #endregion

    private void SetMusic()
    {
        // Default for scenes without their own case, including Start, Chapters and Chapter_End,
        // which get this clip and keep the current music volume.
        AudioClip newAudioClip = AudioManager.Sounds.MUSIC_01_01;

        switch (Global.CurrentScene)
        {
            case SceneType.Start:
                break;
            case SceneType.Chapters:
                break;
            case SceneType.Chapter01_01:
                newAudioClip = AudioManager.Sounds.MUSIC_01_01;
                Global.Audio.SetVolume_Music(0.2f);
                break;
            case SceneType.Chapter01_02:
                newAudioClip = AudioManager.Sounds.MUSIC_01_02;
                Global.Audio.SetVolume_Music(0.2f);
                break;
            case SceneType.Chapter01_03:
                newAudioClip = AudioManager.Sounds.MUSIC_01_03;
                Global.Audio.SetVolume_Music(0.2f);
                break;
            case SceneType.Chapter02_01:
                newAudioClip = AudioManager.Sounds.MUSIC_02_01;
                Global.Audio.SetVolume_Music(0.2f);
                break;
            case SceneType.Chapter02_02:
                newAudioClip = AudioManager.Sounds.MUSIC_02_02;
                Global.Audio.SetVolume_Music(0.2f);
                break;
            case SceneType.Chapter02_03:
                newAudioClip = AudioManager.Sounds.MUSIC_02_03;
                Global.Audio.SetVolume_Music(0.2f);
                break;
            case SceneType.Chapter03_01:
                newAudioClip = AudioManager.Sounds.MUSIC_03_01;
                Global.Audio.SetVolume_Music(0.2f);
                break;
            case SceneType.Chapter03_02:
                newAudioClip = AudioManager.Sounds.MUSIC_03_02;
                Global.Audio.SetVolume_Music(0.2f);
                break;
            case SceneType.Chapter03_03:
                newAudioClip = AudioManager.Sounds.MUSIC_03_03;
                Global.Audio.SetVolume_Music(0.2f);
                break;
            case SceneType.Chapter04_01:
                newAudioClip = AudioManager.Sounds.MUSIC_04_01;
                // Chapter 4 scenes use volume 0.4 and the others 0.2. Chapter04_02 reuses the
                // 04_01 clip and Chapter04_03 the 03_03 clip.
                Global.Audio.SetVolume_Music(0.4f);
                break;
            case SceneType.Chapter04_02:
                newAudioClip = AudioManager.Sounds.MUSIC_04_01;
                Global.Audio.SetVolume_Music(0.4f);
                break;
            case SceneType.Chapter04_03:
                newAudioClip = AudioManager.Sounds.MUSIC_03_03;
                Global.Audio.SetVolume_Music(0.4f);
                break;
            case SceneType.Chapter_End:
                break;
        }

        if (newAudioClip != null)
        {
            // PlayMusic ignores a clip that is already current, so scenes that share a clip keep
            // it playing without a restart.
            Global.Audio.PlayMusic(newAudioClip);
        }
    }

    public static void Pause()
    {
        // InputManager reports no input while the scale is 0, and scaled timers such as
        // WaitForSeconds and Time.time stop.
        Time.timeScale = 0;
    }

    public static void Resume()
    {
        Time.timeScale = 1;
    }    
}
