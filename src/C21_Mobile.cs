/*
 * Makes a pickup for the mobile item. When SOFIA enters the trigger, it plays a sound, highlights
 * itself and selects "SOFIA_Mobile". Interacting with that selection adds the item to the
 * inventory and destroys the object. Using any inventory item on it only shows the Points icon and
 * clears the selection.
 */
using UnityEngine;

/// <summary>
/// C21_ mobile.
/// </summary>
public class C21_Mobile : MonoBehaviour
{
    public GameObject MobileON;
    public GameObject MobileSong;

    private void Awake()
    {
        GameScreen.OnInteraction += GameScreen_OnInteraction;
        InventoryItem.OnUsed += InventoryItem_OnUsed;
    }

    // Use this for initialization
    void Start()
    {
        MobileON.SetActive(false);
        MobileSong.SetActive(true);
    }

    #region EVENTS

    private void GameScreen_OnInteraction(string selectedObject)
    {
        if (selectedObject == "SOFIA_Mobile")
        {
            MobileON.SetActive(false);
            MobileSong.SetActive(false);
            Global.Audio.PlayOneShot(AudioManager.Sounds.FX_GUI_Interaction);
            InventoryManager.AddItem("SOFIA_Mobile");
            // Destroying the whole object runs OnDestroy, which removes both event handlers so
            // later events skip it.
            Destroy(gameObject);
        }
    }

    private void InventoryItem_OnUsed(string itemName)
    {
        if (GameManager.SelectedObject == "SOFIA_Mobile")
        {
            MobileON.SetActive(false);
            C21_Icons.Show(C21_IconType.Points);
            GameManager.SelectedObject = string.Empty;
        }
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.transform.name == "SOFIA")
        {
            Global.Audio.PlayOneShot(AudioManager.Sounds.FX_GUI_ON);
            MobileON.SetActive(true);
            GameManager.SelectedObject = "SOFIA_Mobile";
        }
    }

    private void OnTriggerExit2D(Collider2D other)
    {
        if (other.transform.name == "SOFIA")
        {
            // Only the highlight is hidden; the selection written on entry is left as it is.
            MobileON.SetActive(false);
        }
    }

    private void OnDestroy()
    {
        GameScreen.OnInteraction -= GameScreen_OnInteraction;
        InventoryItem.OnUsed -= InventoryItem_OnUsed;
    }

    #endregion EVENTS
}
