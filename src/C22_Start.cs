/*
 * Shows a start hint while SOFIA is inside the trigger: the white icon on the object named Start,
 * the cross icon on Start02, and neither on any other name. Both icons hide on exit and whenever
 * any inventory item is used. The white icon is visible from Awake until one of those happens.
 */
using UnityEngine;

/// <summary>
/// C22_ start trigger.
/// </summary>
public class C22_Start : MonoBehaviour
{
    public GameObject IconWhite;
    public GameObject IconCross;

    private void Awake()
    {
        InventoryItem.OnUsed += InventoryItem_OnUsed;

        IconWhite.SetActive(true);
        IconCross.SetActive(false);
    }

    /// <summary>
    /// Inventorys the item on used.
    /// </summary>
    private void InventoryItem_OnUsed(string itemName)
    {
        // Reacts to every item use, whatever is selected.
        IconWhite.SetActive(false);
        IconCross.SetActive(false);
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.transform.name == "SOFIA")
        {
            IconWhite.SetActive(transform.name == "Start");
            IconCross.SetActive(transform.name == "Start02");
        }
    }

    private void OnTriggerExit2D(Collider2D other)
    {
        if (other.transform.name == "SOFIA")
        {
            IconWhite.SetActive(false);
            IconCross.SetActive(false);
        }
    }

    private void OnDestroy()
    {
        InventoryItem.OnUsed -= InventoryItem_OnUsed;
    }
}
