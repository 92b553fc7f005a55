/*
 * Lets the player pick up the bar. Entering the trigger shows the BarON prompt and selects
 * NICO_Bar. An interaction with that selection hides both bar sprites, adds the bar to the
 * inventory and removes this component, whose OnDestroy unsubscribes both handlers. Using an item
 * while the bar is selected only shows the Points icon.
 */
using UnityEngine;

public class C12_ToolBox : MonoBehaviour
{
    public GameObject BarON;
    public GameObject BarOFF;

    private void Awake()
    {
        GameScreen.OnInteraction += GameScreen_OnInteraction;
        InventoryItem.OnUsed += InventoryItem_OnUsed;
    }

    private void GameScreen_OnInteraction(string selectedObject)
    {
        if (selectedObject == AssetsManager.NICO_Bar)
        {
            BarON.SetActive(false);
            BarOFF.SetActive(false);
            Global.Audio.PlayOneShot(AudioManager.Sounds.FX_GUI_Interaction);
            InventoryManager.AddItem(AssetsManager.NICO_Bar);
            // Destroys only this script, so the object stays but no longer reacts to its trigger.
            Destroy(this);
        }
    }

    private void InventoryItem_OnUsed(string itemName)
    {
        if (GameManager.SelectedObject == AssetsManager.NICO_Bar)
        {
            BarON.SetActive(false);
            C12_Icons.Show(C12_IconType.Points);
            GameManager.SelectedObject = string.Empty;
        }
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.transform.name == AssetsManager.NICO)
        {
            BarON.SetActive(true);
            Global.Audio.PlayOneShot(AudioManager.Sounds.FX_GUI_ON);
            GameManager.SelectedObject = AssetsManager.NICO_Bar;
        }
    }

    private void OnTriggerExit2D(Collider2D other)
    {
        if (other.transform.name == AssetsManager.NICO)
        {
            BarON.SetActive(false);
        }
    }

    private void OnDestroy()
    {
        GameScreen.OnInteraction -= GameScreen_OnInteraction;
        InventoryItem.OnUsed -= InventoryItem_OnUsed;
    }
}
