/*
 * Highlights the dog dish and selects it when the player enters while the dog is unfed, and reacts
 * to items used on it. Lettuce sets C12_Beck.HasFood, a hot dog or chips clear it, and each of
 * these is removed from the inventory. Other items only show the points icon.
 */
using UnityEngine;

public class C12_DogDish : MonoBehaviour {

	public GameObject DishON;

	void Awake()
	{
		InventoryItem.OnUsed += InventoryItem_OnUsed;
	}

	void InventoryItem_OnUsed(string itemName)
	{
		if(GameManager.SelectedObject == "NICO_DogDish")
		{
			DishON.SetActive(false);
			// The selection is not cleared here, so the dish stays selected after a use.
			if (itemName == "NICO_HotDog" || itemName == "NICO_Chips")
			{
				C12_Beck.HasFood = false;
				Global.Audio.PlayOneShot(AudioManager.Sounds.FX_GUI_Interaction);
				InventoryManager.RemoveItem(itemName);
			}
			else if (itemName == "NICO_Lettuce")
			{
				C12_Beck.HasFood = true;
				Global.Audio.PlayOneShot(AudioManager.Sounds.FX_GUI_Interaction);
				InventoryManager.RemoveItem(itemName);
			}
			else
			{
				C12_Icons.Show(C12_IconType.Points);
			}
		}
	}

	void OnTriggerEnter2D(Collider2D other)
	{
		if (other.transform.name == "NICO" && !C12_Beck.HasFood)
		{
			DishON.SetActive(true);
			Global.Audio.PlayOneShot(AudioManager.Sounds.FX_GUI_ON);
			GameManager.SelectedObject = "NICO_DogDish";
		}
	}

	void OnTriggerExit2D(Collider2D other)
	{
		if (other.transform.name == "NICO")
		{
			DishON.SetActive(false);
		}
	}


	void OnDestroy()
	{
		InventoryItem.OnUsed -= InventoryItem_OnUsed;
	}

}
