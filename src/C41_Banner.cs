/*
 * Shows a highlight when the object named "QUANERIO" enters this trigger and selects
 * "QUANERIO_Banner". An interaction with that selection pauses the game and opens the banner
 * window, and WindowBanner_OnButtonContinue must be called afterwards to close the window and
 * resume. Using an inventory item while the banner is selected only shows the points icon.
 */
using UnityEngine;

public class C41_Banner : MonoBehaviour
{
    public GameObject BannerON;
    public GameObject WindowBannerUI;

    private void Awake()
    {
        // These are static events, so the handlers stay subscribed until OnDestroy removes them,
        // even if this object is deactivated first.
        GameScreen.OnInteraction += GameScreen_OnInteraction;
        InventoryItem.OnUsed += InventoryItem_OnUsed;
    }

    void Start()
    {
        BannerON.SetActive(false);
        WindowBannerUI.SetActive(false);
    }

    private void GameScreen_OnInteraction(string selectedObject)
    {
        if (selectedObject == "QUANERIO_Banner")
        {
            BannerON.SetActive(false);
            Global.Audio.PlayOneShot(AudioManager.Sounds.FX_GUI_Interaction);
            GameManager.SelectedObject = string.Empty;

            // The game is paused before the window opens, and the Continue button handler holds
            // the only matching Resume.
            GameManager.Pause();
            WindowBannerUI.SetActive(true);
        }
    }

    private void InventoryItem_OnUsed(string itemName)
    {
        if (GameManager.SelectedObject == "QUANERIO_Banner")
        {
            BannerON.SetActive(false);
            C41_Icons.Show(C41_IconType.Points);
            GameManager.SelectedObject = string.Empty;
        }
    }

    /// <summary>
    /// Only the player object named "QUANERIO" triggers the highlight and the selection.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.transform.name == "QUANERIO")
        {
            BannerON.SetActive(true);
            Global.Audio.PlayOneShot(AudioManager.Sounds.FX_GUI_ON);
            GameManager.SelectedObject = "QUANERIO_Banner";
        }
    }

    private void OnTriggerExit2D(Collider2D other)
    {
        if (other.transform.name == "QUANERIO")
        {
            BannerON.SetActive(false);
        }
    }

    public void WindowBanner_OnButtonContinue()
    {
        WindowBannerUI.SetActive(false);
        GameManager.Resume();
    }

    private void OnDestroy()
    {
        GameScreen.OnInteraction -= GameScreen_OnInteraction;
        InventoryItem.OnUsed -= InventoryItem_OnUsed;
    }
}
