using UnityEngine;

/// <summary>
/// Opens a window whenever QUANERIO_Book_ABC is used, no matter what is selected.
/// </summary>
public class C42_WindowABC : MonoBehaviour {

    public GameObject Window;

    void Awake() {
        InventoryItem.OnUsed += new ItemUsedEventHandler(InventoryItem_OnUsed);
    }

    void InventoryItem_OnUsed(string itemName) {
        if (itemName == "QUANERIO_Book_ABC") {
            Global.Audio.PlayOneShot(AudioManager.Sounds.FX_GUI_Interaction);
            Window.SetActive(true);
        }
    }

    public void OnButtonClose() {
        Window.SetActive(false);
    }

    void OnDestroy() {
        InventoryItem.OnUsed -= new ItemUsedEventHandler(InventoryItem_OnUsed);
    }
}
