/*
 * Shows a start icon while SOFIA stands in this trigger and her bag is not yet correct. Leaving
 * the trigger, or using any inventory item, hides it.
 */
using UnityEngine;

public class C23_Start : MonoBehaviour
{
	public GameObject IconStart;

	void Awake()
	{
		InventoryItem.OnUsed += InventoryItem_OnUsed;
	}

	void InventoryItem_OnUsed(string itemName)
	{
		IconStart.SetActive(false);
	}

	void OnTriggerEnter2D(Collider2D other)
	{
		if (other.transform.name == "SOFIA" && !C23_Sofia.BagIsCorrect)
		{
			IconStart.SetActive(true);
		}
	}

	void OnTriggerExit2D(Collider2D other)
	{
		IconStart.SetActive(false);
	}

	void OnDestroy()
	{
		InventoryItem.OnUsed -= InventoryItem_OnUsed;
	}
}
