/*
 * Shows the starting icon from the moment the scene loads and again each time NICO enters this
 * zone. It hides the icon when he leaves or when any inventory item is used.
 */
using UnityEngine;

public class C11_Start : MonoBehaviour
{
	public GameObject IconStart;

	// =========================================================================

	private void Awake()
	{
		InventoryItem.OnUsed += new ItemUsedEventHandler(InventoryItem_OnUsed);

		IconStart.SetActive(true);
	}

	private void InventoryItem_OnUsed(string itemName)
	{
		// There is no selection check, so any item use hides the icon.
		IconStart.SetActive(false);
	}

	private void OnTriggerEnter2D(Collider2D other)
	{
		if (other.transform.name == "NICO")
		{
			// Mostramos los iconos iniciales. Zona izquierda
			IconStart.SetActive(true);
		}
	}

	private void OnTriggerExit2D(Collider2D other)
	{
		if (other.transform.name == "NICO")
		{
			// Ocultamos el icono.
			IconStart.SetActive(false);
		}
	}
	// =========================================================================

	private void OnDestroy()
	{
		InventoryItem.OnUsed -= new ItemUsedEventHandler(InventoryItem_OnUsed);
	}
}
