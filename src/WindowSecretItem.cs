/*
 * Shows the secret item found in the current scene. On start it hides the HUD controls, plays the
 * secret sound and fills in that scene's image, translated header and description, and optional
 * logo. It then records the find in Global.Configuration.SecretItemsFound and saves. GameScreen
 * opens it by activating WindowSecret when a secret object is touched; closing it restores the
 * HUD, clears the player's movement block flags and hides the parent object.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class WindowSecretItem : MonoBehaviour
{
    #region Variables not visible in inspector
    #endregion

    #region Public variables
    public Image CurrentImage;
    public Sprite[] Sprites;
    public Image CurrentLogo;
    public Sprite[] Logos;
    public TextMeshProUGUI TextHeader;
    public TextMeshProUGUI TextMessage;
    #endregion

    #region Private variables
    #endregion

    // Start is called before the first frame update
    void Start()
    {        
        Global.Audio.PlayOneShot(AudioManager.Sounds.FX_GUI_Secret);

        ShowUI(false);
        string ObjectName_ID = string.Empty;

        // The scene's enum value minus one serves as a 0 to 11 index for the translation key, the
        // sprite and the SecretItemsFound slot. Slots come three per chapter, the layout
        // ChaptersScreen counts, so index 4 gives "SecretItems.02-02".
        int index = (int)Global.CurrentScene - 1;
        // A logo index of 0 means no logo. Only the last scene of chapters 1 to 3 and the last two
        // scenes of chapter 4 set one.
        int logoIndex = 0;
        switch (index) 
        {
            // Chapter 01
            case 0:
                ObjectName_ID = "SecretItems.01-01";
                logoIndex=0;
                break;
            case 1:
                ObjectName_ID = "SecretItems.01-02";
                logoIndex = 0;
                break;
            case 2:
                ObjectName_ID = "SecretItems.01-03";
                logoIndex = 5;
                break;
            // Chapter 02
            case 3:
                ObjectName_ID = "SecretItems.02-01";
                logoIndex = 0;
                break;
            case 4:
                ObjectName_ID = "SecretItems.02-02";
                logoIndex = 0;
                break;
            case 5:
                ObjectName_ID = "SecretItems.02-03";
                logoIndex = 1;
                break;
            // Chapter 03
            case 6:
                ObjectName_ID = "SecretItems.03-01";
                logoIndex = 0;
                break;
            case 7:
                ObjectName_ID = "SecretItems.03-02";
                logoIndex = 0;
                break;
            case 8:
                ObjectName_ID = "SecretItems.03-03";
                logoIndex = 4;
                break;
            // Chapter 04
            case 9:
                ObjectName_ID = "SecretItems.04-01";
                logoIndex = 0;
                break;
            case 10:
                ObjectName_ID = "SecretItems.04-02";
                logoIndex = 3;
                break;
            case 11:
                ObjectName_ID = "SecretItems.04-03";
                logoIndex = 2;
                break;
        }        
        CurrentImage.sprite = Sprites[index];
        
        // Translations store line breaks as the two characters backslash and n; these are turned
        // into real CRLF breaks.
        TextHeader.text = TranslationManager.Get(ObjectName_ID + ".Header").Replace("\\n", "\r\n");
        TextMessage.text = TranslationManager.Get(ObjectName_ID + ".Description").Replace("\\n", "\r\n");

        // Logos[0] is never shown. Without a logo, the image is made fully transparent rather than
        // deactivated.
        if (logoIndex > 0)
        {
            CurrentLogo.sprite = Logos[logoIndex];
            CurrentLogo.color = Color.white;
        }
        else 
        {
            CurrentLogo.color = new Color(1, 1, 1, 0);
        }

        // The flag is set to 1 every time the window starts, so seeing a secret again does not
        // change the count.
        Global.Configuration.SecretItemsFound[index] = 1;
        Global.Configuration.Save();
    }    

    # region Events
    public void OnButtonClose() 
    {
        ShowUI(true);
        MovePlayer.Block = false;
        MovePlayer.IsStop = false;
        // The parent is hidden rather than this object, so the whole secret window closes.
        transform.parent.gameObject.SetActive(false);
    } 
    #endregion

    private void ShowUI(bool show) 
    {
        GameScreen.Instance.ButtonPause.gameObject.SetActive(show);
        GameScreen.Instance.ButtonClues.gameObject.SetActive(show);
        GameScreen.Instance.Inventory.gameObject.SetActive(show);
    }
}
