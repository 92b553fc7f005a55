/*
 * Runs the pause window. It pauses the game on start, mirrors the music and effects settings in
 * two sliders and saves each toggle, and it can resume play, load the chapter menu or quit.
 */
using UnityEngine;
using UnityEngine.UI;

public class WindowPause : MonoBehaviour
{
    #region Variables not visible in inspector
    #endregion

    #region Public variables
    public Slider MusicSlider;
    public Slider FXSlider;
    #endregion

    #region Private variables
    /// <summary>
    /// Stays true until Start has set the sliders, so the change events those assignments raise do
    /// not toggle and save the settings.
    /// </summary>
    private bool isLoading = true;
    #endregion     

    #region Main Methods

    void Start()
    {
        if (Global.Configuration != null) 
        {
            FXSlider.value = Global.Configuration.AllowSoundFX ? 1 : 0;
            MusicSlider.value = Global.Configuration.AllowMusic ? 1 : 0;
        }
        isLoading = false;

        if (Global.Configuration.AllowMusic) 
        {
            Global.Audio.PlayMusic();
        }
        GameManager.Pause();
    }

    #endregion

    #region Private methods        
    #endregion

    #region Events

    public void OnButtonPlay() 
    {
        GameManager.Resume();
        // Resumes, then loads the chapter menu directly with Global.LoadScene rather than through
        // Fader.Out.
        Global.LoadScene(SceneType.Chapters);
    }

    public void OnButtonExit_Yes() 
    {
        Application.Quit();
    }

    public void OnValueChanged_SFX() 
    {
        if (!isLoading) 
        {
            // Each change event flips the stored flag rather than reading the slider, which
            // assumes a 0/1 slider. MuteFX gets the old value: when effects were on it receives
            // true, and the flag then becomes false.
            Global.Audio.MuteFX(Global.Configuration.AllowSoundFX);
            Global.Configuration.AllowSoundFX = !Global.Configuration.AllowSoundFX;
            Global.Configuration.Save();
        }
    }

    public void OnValueChanged_Music() 
    {
        if (!isLoading) 
        {
            Global.Audio.MuteMusic(Global.Configuration.AllowMusic);            
            Global.Configuration.AllowMusic = !Global.Configuration.AllowMusic;
            Global.Configuration.Save();
        }

        // Music is restarted whenever the flag ends up on, including events raised while the
        // sliders are loading.
        if (Global.Configuration.AllowMusic) 
        {
            Global.Audio.PlayMusic();
        }
    }

    public void OnButtonBack() 
    {
        gameObject.SetActive(false);
        GameManager.Resume();
    }

    # endregion
}
