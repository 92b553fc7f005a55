/*
 * A food stall. When SOFIA enters its trigger it becomes the selected object. Using SOFIA_Basket
 * while it is selected plays the use animation, pauses the game and opens the shop mini-game. Any
 * other item shows the Points icon.
 */
using UnityEngine;

public class C23_SuperFood : MonoBehaviour 
{
	public GameObject FoodON;
	public GameObject ShopGame;

	void Awake()
	{
		InventoryItem.OnUsed += InventoryItem_OnUsed;
	}

	void InventoryItem_OnUsed(string itemName)
	{
		// Every stall receives OnUsed, but only the one whose name matches the selection reacts.
		if (GameManager.SelectedObject == "SOFIA_" + transform.name)
		{
			FoodON.SetActive(false);

			if (itemName == "SOFIA_Basket")
			{
				Global.Audio.PlayOneShot(AudioManager.Sounds.FX_GUI_Interaction);
				C23_SofiaAnimations.Use();
				GameManager.Pause();
				ShopGame.SetActive(true);
			}
			else
			{
				C23_Icons.Show(C23_IconType.Points);
			}
		}
	}

	void OnTriggerEnter2D(Collider2D other)
	{
		if (other.transform.name == "SOFIA")
		{
			Global.Audio.PlayOneShot(AudioManager.Sounds.FX_GUI_ON);
			FoodON.SetActive(true);
			GameManager.SelectedObject = "SOFIA_" + transform.name;
		}
	}

	void OnTriggerExit2D(Collider2D other)
	{
		if (other.transform.name == "SOFIA")
		{
			FoodON.SetActive(false);
		}
	}

	void OnDestroy()
	{
		InventoryItem.OnUsed -= InventoryItem_OnUsed;
	}
}
