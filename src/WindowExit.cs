/*
 * Confirms leaving. On the start screen it asks about quitting the application; in any other scene
 * it asks about returning to the chapter menu. Both buttons act on that same check of
 * Global.CurrentScene.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UIElements;

public class WindowExit : MonoBehaviour
{
    #region Variables not visible in inspector
    #endregion

    #region Public variables
    public TextMeshProUGUI TextMessage;
    public TextMeshProUGUI TextSub;
    #endregion

    #region Private variables
    #endregion

    void OnEnable()
    {
        if (Global.CurrentScene == SceneType.Start)
        {
            TextMessage.text = "¿Quieres salir del juego?";
            TextSub.text = string.Empty;
        }
        else 
        {
            TextMessage.text = "¿Salir al menu principal?";
            TextSub.text = "(Tus progresos no se guardárán)";
        }
    }

    public void OnButtonNo() 
    {
        // On the start screen, No returns to the main panel through the StartScreen on the object
        // named "GUI"; elsewhere the window just hides itself.
        if (Global.CurrentScene == SceneType.Start)
        {
            GameObject.Find("GUI").GetComponent<StartScreen>().Show(0);
        }
        else 
        {
            gameObject.SetActive(false);            
        }
    }


    public void OnButtonYes() 
    {
        if (Global.CurrentScene == SceneType.Start)
        {
            Debug.Log("Application Quit");
            Application.Quit();            
        }
        else 
        {
            // Resume is called before fading to the chapter menu, so leaving does not keep the
            // GameManager.Pause state.
            GameManager.Resume();
            Fader.Out(SceneType.Chapters);
        }
    }
}
