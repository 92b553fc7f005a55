/*
 * Shows the truck and boxes hint icons at start and while the player is inside this trigger, and
 * hides them when the player leaves or uses any item.
 */
using UnityEngine;

public class C41_Start : MonoBehaviour
{
    public GameObject IconTruck;
    public GameObject IconBoxes;

    private void Awake()
    {
        InventoryItem.OnUsed += InventoryItem_OnUsed;
        IconTruck.SetActive(true);
        IconBoxes.SetActive(true);
    }

    /// <summary>
    /// There is no selection check, so using any item anywhere hides both icons.
    /// </summary>
    private void InventoryItem_OnUsed(string itemName)
    {
        IconTruck.SetActive(false);
        IconBoxes.SetActive(false);
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.transform.name == "QUANERIO")
        {
            IconTruck.SetActive(true);
            IconBoxes.SetActive(true);
        }
    }

    private void OnTriggerExit2D(Collider2D other)
    {
        if (other.transform.name == "QUANERIO")
        {
            IconTruck.SetActive(false);
            IconBoxes.SetActive(false);
        }
    }

    private void OnDestroy()
    {
        InventoryItem.OnUsed -= InventoryItem_OnUsed;
    }
}
