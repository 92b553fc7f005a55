/*
 * Lets the player pick up the wrench that C33_NicoRepairing needs. The trigger highlights it and
 * sets the "EDU_Wrench" key only while the inventory lacks the wrench; the interaction event adds
 * the item and hides the wrench in the scene. Using an item while the wrench is selected shows the
 * points icon.
 */
using UnityEngine;

public class C33_Wrench : MonoBehaviour {

    public GameObject WrenchON;
    public GameObject WrenchOFF;

    private void Awake()
    {
        GameScreen.OnInteraction += GameScreen_OnInteraction;
        InventoryItem.OnUsed += InventoryItem_OnUsed;
    }

    private void Start()
    {
        WrenchON.SetActive(false);
        WrenchOFF.SetActive(true);
    }

    private void GameScreen_OnInteraction(string selectedObject)
    {
        if (selectedObject == "EDU_Wrench")
        {
            WrenchON.SetActive(false);
            Global.Audio.PlayOneShot(AudioManager.Sounds.FX_GUI_Interaction);

            GameManager.SelectedObject = string.Empty;
            C33_EduAnimations.Use();
            InventoryManager.AddItem("EDU_Wrench");
            WrenchOFF.SetActive(false);
            // Destroys only this component, not its GameObject. That runs OnDestroy, which
            // unsubscribes both events, so the pickup can't run again even after the wrench leaves
            // the inventory.
            Destroy(this);
        }
    }

    private void InventoryItem_OnUsed(string itemName)
    {
        if (GameManager.SelectedObject == "EDU_Wrench")
        {
            WrenchON.SetActive(false);
            C33_Icons.Show(C33_IconType.Points);
            GameManager.SelectedObject = string.Empty;
        }
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.transform.name == "EDU" && InventoryManager.GetItem("EDU_Wrench") == null)
        {
            WrenchON.SetActive(true);
            Global.Audio.PlayOneShot(AudioManager.Sounds.FX_GUI_ON);

            GameManager.SelectedObject = "EDU_Wrench";
        }
    }

    private void OnTriggerExit2D(Collider2D other)
    {
        if (other.transform.name == "EDU")
        {
            WrenchON.SetActive(false);
        }
    }

    private void OnDestroy()
    {
        GameScreen.OnInteraction -= GameScreen_OnInteraction;
        InventoryItem.OnUsed -= InventoryItem_OnUsed;
    }
}
