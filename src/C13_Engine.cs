/*
 * Lets the player take the engine by using the tools on it. Entering the trigger shows the prompt
 * and selects this object. The tools call C13_NicoAnimations.Use, swap the tools for the engine
 * item, hide the engine sprite, show the wrench and remove this component. Any other item shows
 * the Points icon.
 */
using UnityEngine;

public class C13_Engine : MonoBehaviour
{
    private GameObject engineON, engineOFF;
    private GameObject wrench;

    private void Awake()
    {
        InventoryItem.OnUsed += InventoryItem_OnUsed;
        // Children are read by index: prompt at 0, engine at 1, wrench at 2. Start then sets their
        // first visible state.
        engineON = transform.GetChild(0).gameObject;
        engineOFF = transform.GetChild(1).gameObject;
        wrench = transform.GetChild(2).gameObject;
    }

    private void Start()
    {
        engineON.SetActive(false);
        engineOFF.SetActive(true);
        wrench.SetActive(false);
    }

    private void InventoryItem_OnUsed(string itemName)
    {
        if (GameManager.SelectedObject == "NICO_" + this.name)
        {
            engineON.SetActive(false);
            if (itemName == AssetsManager.NICO_Tools)
            {
                Global.Audio.PlayOneShot(AudioManager.Sounds.FX_GUI_Interaction);
                C13_NicoAnimations.Use();
                InventoryManager.RemoveItem(itemName);
                InventoryManager.AddItem(AssetsManager.NICO_Engine);
                engineOFF.SetActive(false);
                wrench.SetActive(true);
                // Only the script goes, so the wrench stays visible and the trigger no longer
                // responds.
                Destroy(this);
            }
            else
            {
                C13_Icons.Show(C13_IconType.Points);
            }
        }
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.transform.name == AssetsManager.NICO)
        {
            engineON.SetActive(true);
            Global.Audio.PlayOneShot(AudioManager.Sounds.FX_GUI_ON);
            GameManager.SelectedObject = "NICO_" + this.name;
        }
    }

    private void OnTriggerExit2D(Collider2D other)
    {
        if (other.transform.name == AssetsManager.NICO)
        {
            engineON.SetActive(false);
        }
    }

    private void OnDestroy()
    {
        InventoryItem.OnUsed -= InventoryItem_OnUsed;
    }
}
