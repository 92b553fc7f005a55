/*
 * Shows hint icons at the start trigger. When SOFIA enters, the card and mobile icons appear for
 * each item not yet held, and the exit icon appears once both are held. Leaving the trigger, or
 * using any inventory item anywhere, hides all three.
 */
using UnityEngine;

/// <summary>
/// C21_ start trigger.
/// </summary>
public class C21_Start : MonoBehaviour
{
    public GameObject IconCard;
    public GameObject IconMobile;
    public GameObject IconExit;

    private void Awake()
    {
        InventoryItem.OnUsed += InventoryItem_OnUsed;
    }

    private void Start()
    {
        // Card and mobile hints are visible from the first frame; the exit hint stays hidden.
        IconCard.SetActive(true);
        IconMobile.SetActive(true);
        IconExit.SetActive(false);
    }

    /// <summary>
    /// Inventorys the item on used.
    /// </summary>
    private void InventoryItem_OnUsed(string itemName)
    {
        // Reacts to every item use, whatever is selected.
        IconCard.SetActive(false);
        IconMobile.SetActive(false);
        IconExit.SetActive(false);
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.transform.name == "SOFIA")
        {
            bool card = InventoryManager.GetItem("SOFIA_Card");
            bool mob = InventoryManager.GetItem("SOFIA_Mobile");

            // Icons that are already showing are never turned off here. A hint left on from Start
            // therefore stays until exit, even if its item is held.
            if (!card)
            {
                IconCard.SetActive(true);
            }

            if (!mob)
            {
                IconMobile.SetActive(true);
            }

            if (card == true && mob == true)
            {
                IconExit.SetActive(true);
            }
        }
    }

    private void OnTriggerExit2D(Collider2D other)
    {
        if (other.transform.name == "SOFIA")
        {
            IconCard.SetActive(false);
            IconMobile.SetActive(false);
            IconExit.SetActive(false);
        }
    }

    private void OnDestroy()
    {
        InventoryItem.OnUsed -= InventoryItem_OnUsed;
    }
}
