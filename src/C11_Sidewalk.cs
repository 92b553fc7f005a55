/*
 * Shows an icon when NICO enters this sidewalk while the light is green and he is not on the road.
 * It hides the icon when he leaves, and also whenever any inventory item is used, whichever object
 * is selected.
 */
using UnityEngine;

public class C11_Sidewalk : MonoBehaviour
{
	public GameObject IconON;

	private void Awake()
	{
		InventoryItem.OnUsed += new ItemUsedEventHandler(InventoryItem_OnUsed);

		IconON.SetActive(false);
	}

	private void InventoryItem_OnUsed(string itemName)
	{
		// Ocultamos el icono
		IconON.SetActive(false);
	}

	private void OnTriggerEnter2D(Collider2D other)
	{
		if (other.transform.name == "NICO")
		{
			if (C11_TrafficLights.IsLightGreen == true)
			{
				if (C11_TrafficLights.IsPlayerOnRoad == false)
				{
					// Mostramos el icono
					IconON.SetActive(true);
				}
			}
		}
	}

	private void OnTriggerExit2D(Collider2D other)
	{
		if (other.transform.name == "NICO")
		{
			// Ocultamos el icono
			IconON.SetActive(false);
		}
	}

	// =========================================================================

	private void OnDestroy()
	{
		InventoryItem.OnUsed -= new ItemUsedEventHandler(InventoryItem_OnUsed);
	}
}
