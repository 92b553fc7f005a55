/*
 * Shows the start icon while the player stands in this trigger and hides it when the player leaves
 * or when any inventory item is used. The exit icon is kept off in every case, and Awake shows the
 * start icon at once.
 */
using UnityEngine;

public class C31_Start : MonoBehaviour {

	public GameObject IconSofia;
	public GameObject IconExit;

	void Awake () {
		InventoryItem.OnUsed += InventoryItem_OnUsed;
		IconSofia.SetActive(true);
		IconExit.SetActive(false);
	}

	private void InventoryItem_OnUsed(string itemName)
	{
		// Runs for every item use, whatever object is selected.
		IconSofia.SetActive(false);
		IconExit.SetActive(false);
	}

	void OnTriggerEnter2D (Collider2D other) {
		if(other.transform.name == "EDU"){
			IconSofia.SetActive(true);
			IconExit.SetActive(false);
		}
	}

	void OnTriggerExit2D (Collider2D other) {
		if(other.transform.name == "EDU"){
			IconSofia.SetActive(false);
			IconExit.SetActive(false);
		}
	}

	void OnDestroy () {
		InventoryItem.OnUsed -= InventoryItem_OnUsed;
	}
}
