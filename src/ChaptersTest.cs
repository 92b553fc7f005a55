/*
 * Backs a test menu that plays the menu music and, through Fader.Out, jumps straight to any of the
 * twelve chapter parts or back to the chapter menu.
 */
using Unity.VisualScripting;
using UnityEngine;
using UnityEngine.UIElements;

public class ChaptersTest : MonoBehaviour
{
    #region Variables not visible in inspector
    #endregion

    #region Public variables
    #endregion

    #region Private variables
    #endregion

    // Start is called before the first frame update
    void Start()
    {
        Global.Audio.PlayMusic(AudioManager.Sounds.MUSIC_03_02);
    }

    public void OnButtonPressed(int chapter) 
    {
        // Button indexes run from 0 to 11 in chapter order, three parts per chapter. The chapter
        // is index / 3 + 1 and the part is index % 3 + 1, so index 4 opens Chapter02_02. Any other
        // value is ignored.
        switch (chapter) {
            case 0:
                Fader.Out(SceneType.Chapter01_01);
                break;
            case 1:
                Fader.Out(SceneType.Chapter01_02);
                break;
            case 2:
                Fader.Out(SceneType.Chapter01_03);
                break;
            case 3:
                Fader.Out(SceneType.Chapter02_01);
                break;
            case 4:
                Fader.Out(SceneType.Chapter02_02);
                break;
            case 5:
                Fader.Out(SceneType.Chapter02_03);
                break;
            case 6:
                Fader.Out(SceneType.Chapter03_01);
                break;
            case 7:
                Fader.Out(SceneType.Chapter03_02);
                break;
            case 8:
                Fader.Out(SceneType.Chapter03_03);
                break;
            case 9:
                Fader.Out(SceneType.Chapter04_01);
                break;
            case 10:
                Fader.Out(SceneType.Chapter04_02);
                break;
            case 11:
                Fader.Out(SceneType.Chapter04_03);
                break;
        }
    }

    public void OnButtonBackPressed() 
    {
        Fader.Out(SceneType.Chapters);
    }
}
