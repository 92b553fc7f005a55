/*
 * Highlights the truck while QUANERIO is inside its trigger and marks it as
 * GameManager.SelectedObject. A click then plays the use animation and adds the item, while using
 * any inventory item on it only shows the Points icon.
 */
using UnityEngine;

/// <summary>
/// Truck that hands out QUANERIO_BlueFull once when clicked.
/// </summary>
public class C42_Truck : MonoBehaviour {

    public GameObject TruckON;

    void Awake () {
        GameScreen.OnInteraction += new InteractionEventHandler(GameScreen_OnInteraction);
        InventoryItem.OnUsed += new ItemUsedEventHandler (InventoryItem_OnUsed);
    }

    void Start() {
        TruckON.SetActive(false);
    }

    void GameScreen_OnInteraction(string selectedObject) {
        // Unlike the item handler, this reads the selectedObject argument, not
        // GameManager.SelectedObject.
        if (selectedObject == "QUANERIO_Truck") {
            Global.Audio.PlayOneShot(AudioManager.Sounds.FX_GUI_Interaction);
            TruckON.SetActive(false);
            C42_QuanerioAnimations.Use();
            InventoryManager.AddItem("QUANERIO_BlueFull");
            GameManager.SelectedObject = string.Empty;

            //During the game only is used one time
            Destroy(this);
        }

    }

    void InventoryItem_OnUsed(string itemName) {
        if (GameManager.SelectedObject == "QUANERIO_Truck") {
        
            TruckON.SetActive(false);
            C42_Icons.Show(C42_IconType.Points);
            
            //Reset current object
            GameManager.SelectedObject = string.Empty;
        }
    }


	void OnTriggerEnter2D (Collider2D other) {
        if (other.transform.name == "QUANERIO") {
            TruckON.SetActive(true);
            Global.Audio.PlayOneShot(AudioManager.Sounds.FX_GUI_ON);
            
            //Current object selected
            GameManager.SelectedObject = "QUANERIO_Truck";
        }
    }

	void OnTriggerExit2D (Collider2D other) {
        if (other.transform.name == "QUANERIO") {
            // Leaving does not clear GameManager.SelectedObject here.
            TruckON.SetActive(false);
        }
    }

    void OnDestroy() {
        GameScreen.OnInteraction -= new InteractionEventHandler(GameScreen_OnInteraction);
        InventoryItem.OnUsed -= new ItemUsedEventHandler (InventoryItem_OnUsed);
    }

}
