/*
 * Works like the banner. The player's trigger highlights this object and selects
 * "QUANERIO_Bughouse", an interaction pauses the game and opens its window, and
 * WindowBanner_OnButtonContinue closes the window and resumes. Using an item while it is selected
 * shows the points icon.
 */
using UnityEngine;

public class C41_Bughouse : MonoBehaviour
{
    public GameObject BughouseON;
    public GameObject WindowBughouseUI;

    private void Awake()
    {
        // These are static events, so OnDestroy has to remove the handlers to stop calls reaching
        // a destroyed object.
        GameScreen.OnInteraction += GameScreen_OnInteraction;
        InventoryItem.OnUsed += InventoryItem_OnUsed;
    }

    private void Start()
    {
        BughouseON.SetActive(false);
        WindowBughouseUI.SetActive(false);
    }

    private void GameScreen_OnInteraction(string selectedObject)
    {
        if (selectedObject == "QUANERIO_Bughouse")
        {
            BughouseON.SetActive(false);
            Global.Audio.PlayOneShot(AudioManager.Sounds.FX_GUI_Interaction);
            GameManager.SelectedObject = string.Empty;

            // The game stays paused until the button handler runs, since only that handler calls
            // Resume.
            GameManager.Pause();
            WindowBughouseUI.SetActive(true);
        }
    }

    private void InventoryItem_OnUsed(string itemName)
    {
        if (GameManager.SelectedObject == "QUANERIO_Bughouse")
        {
            BughouseON.SetActive(false);
            C41_Icons.Show(C41_IconType.Points);
            GameManager.SelectedObject = string.Empty;
        }
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.transform.name == "QUANERIO")
        {
            BughouseON.SetActive(true);
            Global.Audio.PlayOneShot(AudioManager.Sounds.FX_GUI_ON);
            GameManager.SelectedObject = "QUANERIO_Bughouse";
        }
    }

    private void OnTriggerExit2D(Collider2D other)
    {
        if (other.transform.name == "QUANERIO")
        {
            // Leaving only hides the highlight; the player's own exit handler in C41_Quanerio
            // clears the selection.
            BughouseON.SetActive(false);
        }
    }

    public void WindowBanner_OnButtonContinue()
    {
        WindowBughouseUI.SetActive(false);
        GameManager.Resume();
    }

    private void OnDestroy()
    {
        GameScreen.OnInteraction -= GameScreen_OnInteraction;
        InventoryItem.OnUsed -= InventoryItem_OnUsed;
    }
}
