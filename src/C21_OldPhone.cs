/*
 * Runs a phone that can be used once. When SOFIA enters the trigger, it plays a sound, highlights
 * the phone and selects "SOFIA_HousePhone". Interacting with that selection shows the PhoneOUT
 * look, hides the waves and removes this component. Using an inventory item on it only shows the
 * Points icon and clears the selection. Unlike the door and the mobile, its starting look is set
 * in Awake.
 */
using UnityEngine;

/// <summary>
/// C21_ old phone.
/// </summary>
public class C21_OldPhone : MonoBehaviour
{
    public GameObject PhoneON;
    public GameObject PhoneOFF;
    public GameObject PhoneOUT;
    public GameObject Waves;
    private void Awake()
    {
        GameScreen.OnInteraction += GameScreen_OnInteraction;
        InventoryItem.OnUsed += InventoryItem_OnUsed;

        PhoneON.SetActive(false);
        PhoneOFF.SetActive(true);
        PhoneOUT.SetActive(false);
        Waves.SetActive(true);
    }

    #region EVENTS

    private void GameScreen_OnInteraction(string selectedObject)
    {
        if (selectedObject == "SOFIA_HousePhone")
        {
            Global.Audio.PlayOneShot(AudioManager.Sounds.FX_GUI_Interaction);
            PhoneON.SetActive(false);
            PhoneOFF.SetActive(false);
            PhoneOUT.SetActive(true);
            Waves.SetActive(false);
            // Destroy(this) removes only this component. The GameObject and its PhoneOUT look stay
            // in the scene, while OnDestroy drops the handlers so later triggers and events no
            // longer reach it.
            Destroy(this);
        }
    }

    private void InventoryItem_OnUsed(string itemName)
    {
        if (GameManager.SelectedObject == "SOFIA_HousePhone")
        {
            PhoneON.SetActive(false);
            C21_Icons.Show(C21_IconType.Points);
            GameManager.SelectedObject = string.Empty;
        }
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.transform.name == "SOFIA")
        {
            Global.Audio.PlayOneShot(AudioManager.Sounds.FX_GUI_ON);
            PhoneON.SetActive(true);
            GameManager.SelectedObject = "SOFIA_HousePhone";
        }
    }

    private void OnTriggerExit2D(Collider2D other)
    {
        if (other.transform.name == "SOFIA")
        {
            // Only the highlight is hidden; the selection is kept.
            PhoneON.SetActive(false);
        }
    }

    private void OnDestroy()
    {
        GameScreen.OnInteraction -= GameScreen_OnInteraction;
        InventoryItem.OnUsed -= InventoryItem_OnUsed;
    }

    #endregion EVENTS
}
