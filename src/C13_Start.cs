/*
 * Shows the start icon while NICO is inside this trigger. It hides the icon on leaving, or as soon
 * as any inventory item is used, whatever is selected.
 */
using UnityEngine;

public class C13_Start : MonoBehaviour 
{
    #region VARIABLES

    public GameObject IconStart;

    #endregion

    #region UNITY ACTIONS

    private void Awake()
    {
        InventoryItem.OnUsed += InventoryItem_OnUsed;
    }

    private void InventoryItem_OnUsed(string itemName)
    {
        IconStart.SetActive(false);
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.transform.name == "NICO")
        {
            IconStart.SetActive(true);
        }
    }

    private void OnTriggerExit2D(Collider2D other)
    {
        if (other.transform.name == "NICO")
        {
            IconStart.SetActive(false);
        }
    }

    private void OnDestroy()
    {
        InventoryItem.OnUsed -= InventoryItem_OnUsed;
    }

    #endregion
}
