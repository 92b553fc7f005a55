/*
 * Runs the clue viewer in the HUD. Opening it pauses the game, enables one button per clue
 * unlocked in ClueManager and shows the time left to the next clue; if the first clue is unlocked,
 * it also shows that clue. Each clue button then picks that clue's image for the current scene.
 * Continue brings back the HUD controls that GameScreen.OnButtonClues_Blue hid, resumes the game
 * and closes the window.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Script que controla el visor de pistas en el HUD
/// </summary>
public class WindowClues : MonoBehaviour
{
    #region  Variables not visible in inspector
    #endregion

    #region Public variables
    public Image ClueImage;
    /// <summary>
    /// Each chapter array holds three clues for each of its three scenes, nine in all. Scene part 1
    /// uses indexes 0 to 2, part 2 uses 3 to 5 and part 3 uses 6 to 8.
    /// </summary>
    public Sprite[] Chapter01_Sprites;
    public Sprite[] Chapter02_Sprites;
    public Sprite[] Chapter03_Sprites;
    public Sprite[] Chapter04_Sprites;
    public Sprite[] ButtonSprites;
    public Button ButtonClue01;
    public Button ButtonClue02;
    public Button ButtonClue03;
    public GameObject TextNextClueTitle;
    public TextMeshProUGUI TextNextClueTime;
    #endregion

    #region Private variables        
    #endregion

    private void OnEnable()
    {
        GameManager.Pause();
        ButtonClue01.interactable = ClueManager.isUnlocked_Clue01;
        ButtonClue02.interactable = ClueManager.isUnlocked_Clue02;
        ButtonClue03.interactable = ClueManager.isUnlocked_Clue03;

        // Shows minutes followed by seconds padded to two digits, so 1 minute 5 seconds reads
        // "1:05".
        TextNextClueTime.text = ClueManager.timeRemainingNextClue.Minutes + ":" + ClueManager.timeRemainingNextClue.Seconds.ToString("D2");

        // Once the third clue is unlocked there is no next clue, so the countdown title and time
        // are hidden.
        TextNextClueTitle.SetActive(!ClueManager.isUnlocked_Clue03);
        TextNextClueTime.gameObject.SetActive(!ClueManager.isUnlocked_Clue03);

        // Mostrar la primera pista como defecto
        if (ClueManager.isUnlocked_Clue01) 
        {
            // This goes through the button handler, so opening the window also plays the
            // interaction sound.
            OnButtonClue(0);
        }
    }

    #region Events

    /// <summary>
    /// Evento de seleccionar una pista
    /// </summary>
    /// <param name="buttonIndex">Indice del botón seleccionado</param>
    public void OnButtonClue(int buttonIndex)
    {
        Global.Audio.PlayOneShot(AudioManager.Sounds.FX_GUI_Interaction);
        // The current scene picks the chapter array and the part picks the offset, so button 1 in
        // Chapter02_03 shows Chapter02_Sprites[7]. In any scene not listed, the image stays
        // unchanged.
        switch (Global.CurrentScene)
        {
            case SceneType.Chapter01_01:
                ClueImage.sprite = Chapter01_Sprites[buttonIndex];
                break;
            case SceneType.Chapter01_02:
                ClueImage.sprite = Chapter01_Sprites[buttonIndex + 3];
                break;
            case SceneType.Chapter01_03:
                ClueImage.sprite = Chapter01_Sprites[buttonIndex + 6];
                break;
            case SceneType.Chapter02_01:
                ClueImage.sprite = Chapter02_Sprites[buttonIndex];
                break;
            case SceneType.Chapter02_02:
                ClueImage.sprite = Chapter02_Sprites[buttonIndex + 3];
                break;
            case SceneType.Chapter02_03:
                ClueImage.sprite = Chapter02_Sprites[buttonIndex + 6];
                break;
            case SceneType.Chapter03_01:
                ClueImage.sprite = Chapter03_Sprites[buttonIndex];
                break;
            case SceneType.Chapter03_02:
                ClueImage.sprite = Chapter03_Sprites[buttonIndex + 3];
                break;
            case SceneType.Chapter03_03:
                ClueImage.sprite = Chapter03_Sprites[buttonIndex + 6];
                break;
            case SceneType.Chapter04_01:
                ClueImage.sprite = Chapter04_Sprites[buttonIndex];
                break;
            case SceneType.Chapter04_02:
                ClueImage.sprite = Chapter04_Sprites[buttonIndex + 3];
                break;
            case SceneType.Chapter04_03:
                ClueImage.sprite = Chapter04_Sprites[buttonIndex + 6];
                break;
        }
    }

    /// <summary>
    /// Evento de botón continuar
    /// </summary>
    public void OnButtonContinue()
    {
        GameScreen.Instance.ButtonPause.gameObject.SetActive(true);
        GameScreen.Instance.ButtonClues.gameObject.SetActive(true);
        GameScreen.Instance.Inventory.SetActive(true);        
        
        // Resume pairs with the GameManager.Pause in OnEnable. The window is hidden last, so
        // reopening it runs OnEnable again and pauses anew.
        GameManager.Resume();
        gameObject.SetActive(false);
    }
    # endregion
}
