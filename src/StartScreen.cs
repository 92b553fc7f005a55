/*
 * Runs the start menu: it plays the menu music, shows one of its three panels and fades to the
 * chapter menu when Play is pressed.
 */
using Unity.VisualScripting;
using UnityEngine;
using UnityEngine.UIElements;

public class StartScreen : MonoBehaviour
{
    #region Variables not visible in inspector
    #endregion

    #region Public variables
    public GameObject Initial;
    public GameObject Options;
    public GameObject Exit;
    #endregion

    #region Private variables
    #endregion

    // Start is called before the first frame update
    void Start()
    {
        Global.Audio.PlayMusic(AudioManager.Sounds.MUSIC_03_02);
        Show(0);
    }

    public void Show(int value) 
    {
        // Each panel is shown only for its own value: 0 shows Initial, 1 shows Options and 3 shows
        // Exit. A value of 2, or any other value, hides all three.
        Initial.SetActive(value == 0);
        Options.SetActive(value == 1);        
        Exit.SetActive(value == 3);
    }

    public void OnButtonPlay() 
    {
        Fader.Out(SceneType.Chapters);
    }
}
