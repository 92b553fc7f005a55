using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Script que controla la ventana de opciones del menu
/// </summary>
public class WindowOptions : MonoBehaviour
{
    #region Variables not visible in inspector
    #endregion

    #region Public variables
    public Slider MusicSlider;
    public Slider FXSlider;
    #endregion

    #region Private variables
    /// <summary>
    /// Stays true while Start fills in the sliders, so the change events raised then do not toggle
    /// the settings.
    /// </summary>
    private bool isLoading = true;        
    #endregion

    #region Main Methods

    void Start()
    {

        // Sliders are 0/1 switches that show the saved settings.
        if (Global.Configuration != null)
        {
            FXSlider.value = Global.Configuration.AllowSoundFX? 1 : 0;
            MusicSlider.value = Global.Configuration.AllowMusic? 1 : 0;            
        }
        isLoading = false;

        // Global.Configuration is read here even when the check above found it null.
        if (Global.Audio != null && Global.Configuration.AllowMusic)
        {
            Global.Audio.PlayMusic();
        }
    }

    #endregion

    #region Private methods        
    #endregion

    #region Events

    /// <summary>
    /// Evento "CAMBIO DE VALOR" del slider de música
    /// </summary>
    public void OnValueChanged_Music() 
    {        
        if (!isLoading)
        {
            // The handler toggles the saved flag instead of reading the slider value, so slider
            // and setting match only while each change flips the value once.
            Global.Audio.MuteMusic(Global.Configuration.AllowMusic);            
            Global.Configuration.AllowMusic = !Global.Configuration.AllowMusic;
            Global.Configuration.Save();
        }

        // Also runs during loading, so music starts whenever it is allowed.
        if (Global.Audio != null && Global.Configuration.AllowMusic)
        {
            Global.Audio.PlayMusic();
        } 
    }

    /// <summary>
    /// Evento "CAMBIO DE VALOR" del slider de Efectos de sonido
    /// </summary>
    public void OnValueChanged_SFX() 
    {
        if (!isLoading)
        {
            Global.Audio.MuteFX(Global.Configuration.AllowSoundFX);
            Global.Configuration.AllowSoundFX = !Global.Configuration.AllowSoundFX;            
            Global.Configuration.Save();
        }
    }

    /// <summary>
    /// Evento "PRESIONAR BOTÓN" del botón continuar
    /// </summary>
    public void OnButtonContinue()
    {
        GameManager.Resume();        
        GameScreen.Instance.ButtonPause.gameObject.SetActive(true);
        GameScreen.Instance.ButtonClues.gameObject.SetActive(true);
        GameScreen.Instance.Inventory.SetActive(true);
        
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Evento "PRESIONAR BOTÓN" del botón 'Créditos'
    /// </summary>
    public void OnButtonCredits()
    {        
        GameManager.Resume();
        Fader.Out(SceneType.Credits);
    }

    /// <summary>
    /// Evento "PRESIONAR BOTÓN" del botón Home
    /// </summary>
    public void OnButtonHome()
    {
        // Refreshes the scene type before the check, since this window is used both on the start
        // screen and in game.
        Global.CurrentScene = Global.GetCurrentSceneType();

        if (Global.CurrentScene == SceneType.Start)
        {
            GameObject.Find("GUI").GetComponent<StartScreen>().Show(0);
        }
        else 
        {
            // In game, Home opens the exit prompt instead of leaving at once.
            GameScreen.Instance.WindowExit.SetActive(true);
        }
    }
    #endregion
}
