using UnityEngine;

/// <summary>
/// Clips of the game, set on the AudioManager's object and reached through AudioManager.Sounds.
/// </summary>
public class Sounds : MonoBehaviour
{
    #region Music
    public AudioClip MUSIC_Main;
    public AudioClip MUSIC_01_01;
    public AudioClip MUSIC_01_02;
    public AudioClip MUSIC_01_03;
    public AudioClip MUSIC_02_01;
    public AudioClip MUSIC_02_02;
    public AudioClip MUSIC_02_03;
    public AudioClip MUSIC_03_01;
    public AudioClip MUSIC_03_02;
    public AudioClip MUSIC_03_03;
    public AudioClip MUSIC_04_01;
    #endregion

    #region GUI
    public AudioClip FX_GUI_ON;
    public AudioClip FX_GUI_Interaction;
    public AudioClip FX_GUI_Right;
    public AudioClip FX_GUI_Error;
    public AudioClip FX_GUI_Secret;
    #endregion

    #region Scenes
    public AudioClip FX_C11_Puddle;
    public AudioClip FX_C12_Bark;
    public AudioClip FX_C12_Car_Starting;
    public AudioClip FX_C13_Cash;
    public AudioClip FX_C13_Elevator;
    public AudioClip FX_C21_Door01;
    public AudioClip FX_C22_White;
    public AudioClip FX_C23_White;
    public AudioClip FX_C31_ChocMachine;
    #endregion
}
