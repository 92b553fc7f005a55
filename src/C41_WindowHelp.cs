/*
 * Pauses the game and hides the pause, clues and inventory controls when the help window starts;
 * any button press plays a click, resumes the game, restores the controls and closes the window.
 */
using UnityEngine;

public class C41_WindowHelp : MonoBehaviour {

	void Start () {
        //Disable buttons and pause
        GameScreen.Instance.ButtonPause.gameObject.SetActive(false);
        GameScreen.Instance.ButtonClues.gameObject.SetActive(false);
        GameScreen.Instance.Inventory.SetActive(false);
        GameManager.Pause();
    }
	
    /// <summary>
    /// The item argument is not read, so every button closes the window the same way.
    /// </summary>
    public void OnButtonPressed (int item) {
        //Enable buttons and resume
        Global.Audio.PlayOneShot(AudioManager.Sounds.FX_GUI_Interaction);
        GameManager.Resume();
        GameScreen.Instance.ButtonPause.gameObject.SetActive(true);
        GameScreen.Instance.ButtonClues.gameObject.SetActive(true);
        GameScreen.Instance.Inventory.SetActive(true);
        this.gameObject.SetActive(false);
    }
}
