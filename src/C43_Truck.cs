/*
 * Truck pickup. Entering highlights the truck and selects "QUANERIO_Truck". A screen interaction
 * with that selection adds both full items and removes this component, so the pickup happens once.
 */
using UnityEngine;

public class C43_Truck : MonoBehaviour
{
    public GameObject TruckON;

    void Awake()
    {
        GameScreen.OnInteraction += GameScreen_OnInteraction;
    }

    private void GameScreen_OnInteraction(string selectedObject)
    {
        if (selectedObject == "QUANERIO_Truck")
        {
            Global.Audio.PlayOneShot(AudioManager.Sounds.FX_GUI_Interaction);
            TruckON.SetActive(false);
            // These two items are what Lover and Salad test for to open their windows, and the
            // minigames remove them on completion.
            InventoryManager.AddItem("QUANERIO_GreenFull");
            InventoryManager.AddItem("QUANERIO_RedFull");
            // Destroy(this) removes only this component, which runs OnDestroy to unsubscribe and
            // stops trigger handling; the GameObject stays.
            Destroy(this);
        }
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.transform.name == "QUANERIO")
        {
            Global.Audio.PlayOneShot(AudioManager.Sounds.FX_GUI_ON);
            TruckON.SetActive(true);
            GameManager.SelectedObject = "QUANERIO_Truck";
        }
    }

    void OnTriggerExit2D(Collider2D other)
    {
        if (other.transform.name == "QUANERIO")
        {
            TruckON.SetActive(false);
            GameManager.SelectedObject = string.Empty;
        }
    }

    void OnDestroy()
    {
        GameScreen.OnInteraction -= GameScreen_OnInteraction;
    }
}
