/*
 * Handles a two-step interaction at the car, which responds only once C33_RetroEnergy is activated
 * and Clara hasn't played yet. The trigger sets the selection key to the ClaraOFF or ClaraON form,
 * depending on IsClaraPlaced. The interaction event with ClaraOFF seats Clara and switches to the
 * first animation set. Using the change coin on ClaraON consumes it, marks ClaraHasPlayed and
 * starts a fade; the fader's black-screen event then removes Clara, selects the second animation
 * set and frees the player.
 */
using UnityEngine;

public class C33_RetroCar : MonoBehaviour {

    /// <summary>
    /// Static flag shared with C33_Start, which hides the play hint once Clara is seated; Start
    /// resets it.
    /// </summary>
    public static bool IsClaraPlaced;

    public GameObject RetroCarON;
    public GameObject IconHand;
    public GameObject IconNeedChange;

    public GameObject Clara;

    private void Awake()
    {
        GameScreen.OnInteraction += GameScreen_OnInteraction;
        InventoryItem.OnUsed += InventoryItem_OnUsed;
        Fader.OnBlackScreen += Fader_OnBlackScreen;
    }

    private void Start()
    {
        IsClaraPlaced = false;
        RetroCarON.SetActive(false);
        IconHand.SetActive(true);
        IconNeedChange.SetActive(false);

        Clara.SetActive(false);
    }

    private void GameScreen_OnInteraction(string selectedObject)
    {
        // The IsClaraPlaced check stops a second interaction from seating Clara again.
        if (selectedObject == "EDU_RetroCar_ClaraOFF" && !IsClaraPlaced)
        {
            RetroCarON.SetActive(false);
            GameManager.SelectedObject = string.Empty;
            Clara.SetActive(true);
            IconHand.SetActive(false);
            IconNeedChange.SetActive(true);
            Global.Audio.PlayOneShot(AudioManager.Sounds.FX_GUI_Interaction);

            C33_Edu.Animations01.SetActive(true);
            C33_Edu.Animations02.SetActive(false);
            C33_Edu.Animations03.SetActive(false);

            IsClaraPlaced = true;
        }
    }

    // Comprueba si el objeto seleccionado es correcto y si es así, lo usa
    private void InventoryItem_OnUsed(string itemName)
    {
        // While Clara is not yet seated, using any item only shows the points icon.
        if(GameManager.SelectedObject == "EDU_RetroCar_ClaraOFF")
        {
            RetroCarON.SetActive(false);
            C33_Icons.Show(C33_IconType.Points);
            GameManager.SelectedObject = string.Empty;
        }

        if (GameManager.SelectedObject == "EDU_RetroCar_ClaraON")
        {
            RetroCarON.SetActive(false);

            // The key is left in place here so Fader_OnBlackScreen can tell the fade this call
            // started.
            if (itemName == "EDU_ChangeCoin")
            {
                Global.Audio.PlayOneShot(AudioManager.Sounds.FX_GUI_Interaction);

                C33_Edu.ClaraHasPlayed = true;
                InventoryManager.RemoveItem("EDU_ChangeCoin");

                MovePlayer.IsStop = true;
                Fader.Out();
            }
            else C33_Icons.Show(C33_IconType.Points);
        }
    }

    private void Fader_OnBlackScreen()
    {
        // Reacts only while the key set before the fade is still selected, then clears it so later
        // black screens are ignored here.
        if (GameManager.SelectedObject == "EDU_RetroCar_ClaraON")
        {
            Clara.SetActive(false);
            IconNeedChange.SetActive(false);

            C33_Edu.Animations02.SetActive(true);
            C33_Edu.Animations01.SetActive(false);
            C33_Edu.Animations03.SetActive(false);
            MovePlayer.IsStop = false;

            GameManager.SelectedObject = string.Empty;
        }
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.transform.name == "EDU" && C33_RetroEnergy.IsActivated && !C33_Edu.ClaraHasPlayed)
        {
            // The icon follows the step: the hand before Clara is seated, the need-change icon
            // after.
            IconHand.SetActive(!IsClaraPlaced);
            IconNeedChange.SetActive(IsClaraPlaced);
            RetroCarON.SetActive(true);
            Global.Audio.PlayOneShot(AudioManager.Sounds.FX_GUI_ON);

            GameManager.SelectedObject = IsClaraPlaced ? "EDU_RetroCar_ClaraON" : "EDU_RetroCar_ClaraOFF";
        }
    }

    private void OnTriggerExit2D(Collider2D other)
    {
        if (other.transform.name == "EDU")
        {
            RetroCarON.SetActive(false);
            IconNeedChange.SetActive(false);
        }
    }

    private void OnDestroy()
    {
        // Unsubscribes all three static events so they no longer call this destroyed instance.
        GameScreen.OnInteraction -= GameScreen_OnInteraction;
        InventoryItem.OnUsed -= InventoryItem_OnUsed;
        Fader.OnBlackScreen -= Fader_OnBlackScreen;
    }
}
