/*
 * Shows the three hint icons while QUANERIO is inside this trigger, and hides them when it leaves
 * or as soon as any inventory item is used.
 */
using UnityEngine;

/// <summary>Start object. Show all icons before item selected</summary>
public class C42_Start : MonoBehaviour {

    public GameObject IconBox;
    public GameObject IconPapers;
    public GameObject IconExpress;

	void Awake () {
        // Added in Awake and removed in OnDestroy because the event is static.
        InventoryItem.OnUsed += new ItemUsedEventHandler(InventoryItem_OnUsed);

        //Hide icons
        IconBox.SetActive(false);
        IconPapers.SetActive(false);
        IconExpress.SetActive(false);
    }

    /// <summary>
    /// Runs for every item used anywhere, whatever is selected and wherever the player stands.
    /// </summary>
    void InventoryItem_OnUsed(string itemName) {
        IconBox.SetActive(false);
        IconPapers.SetActive(false);
        IconExpress.SetActive(false);
    }

    /// <summary>
    /// Only an object named exactly "QUANERIO" shows or hides the icons.
    /// </summary>
    void OnTriggerEnter2D(Collider2D other) {
        if (other.transform.name == "QUANERIO") {
            IconBox.SetActive(true);
            IconPapers.SetActive(true);
            IconExpress.SetActive(true);
        }
    }

    void OnTriggerExit2D(Collider2D other) {
        if (other.transform.name == "QUANERIO") {
            IconBox.SetActive(false);
            IconPapers.SetActive(false);
            IconExpress.SetActive(false);
        }
    }

    void OnDestroy() {
        InventoryItem.OnUsed -= new ItemUsedEventHandler(InventoryItem_OnUsed);
    }
}
