/*
 * Shows a start icon when the scene wakes and while the player stands in its trigger, and hides it
 * when the player leaves. Any item use at all also hides it, whatever the item or selection.
 */
using UnityEngine;

public class C12_Start : MonoBehaviour
{
    public GameObject IconStart;

    private void Awake()
    {
        InventoryItem.OnUsed += InventoryItem_OnUsed;
        IconStart.SetActive(true);
    }

    private void InventoryItem_OnUsed(string itemName)
    {
        IconStart.SetActive(false);
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.transform.name == AssetsManager.NICO)
        {
            IconStart.SetActive(true);
        }
    }

    private void OnTriggerExit2D(Collider2D other)
    {
        if (other.transform.name == AssetsManager.NICO)
        {
            IconStart.SetActive(false);
        }
    } 

    private void OnDestroy()
    {
        InventoryItem.OnUsed -= InventoryItem_OnUsed;
    }
}
