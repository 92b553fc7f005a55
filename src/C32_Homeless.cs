/*
 * Handles the homeless man. He can be selected only while the big man is away from his spot and he
 * has not been fed. Using EDU_Apple swaps it for EDU_Cushion and starts the thanks animation,
 * which OnAnimation_End clears. Any other item shows the points icon.
 */
using UnityEngine;

public class C32_Homeless : MonoBehaviour {

	public GameObject HomelessON;
	private bool HasFood;

	void Awake () {
		InventoryItem.OnUsed += InventoryItem_OnUsed;
	}

	void Start () {
		HasFood = false;
	}

	private void InventoryItem_OnUsed (string itemName) {
		// Hidden for any item use, before the selection is checked.
		HomelessON.SetActive(false);

		if(GameManager.SelectedObject == "EDU_Homeless"){
			if(itemName == "EDU_Apple"){
				HasFood = true;
				Global.Audio.PlayOneShot(AudioManager.Sounds.FX_GUI_Interaction);
				InventoryManager.RemoveItem(itemName);
				InventoryManager.AddItem("EDU_Cushion");
				GetComponent<Animator>().SetBool("isThanks", true);
			}
			else {
				C32_Icons.Show(C32_IconType.Points);
				GameManager.SelectedObject = string.Empty;
			}
		}
	}

	void OnTriggerEnter2D (Collider2D other) {
		// The IsOnHomeless check keeps him out of reach while the big man stands there.
		if(other.transform.name == "EDU" && !C32_BigGuy.IsOnHomeless && !HasFood){
			Global.Audio.PlayOneShot(AudioManager.Sounds.FX_GUI_ON);
			HomelessON.SetActive(true);
			GameManager.SelectedObject = "EDU_Homeless";
		}
	}
	
	void OnTriggerExit2D (Collider2D other) {
		if(other.transform.name == "EDU"){
			HomelessON.SetActive(false);
		}
	}

	void OnAnimation_End()
	{
		GetComponent<Animator>().SetBool("isThanks", false);
	}

	void OnDestroy () {
		InventoryItem.OnUsed -= InventoryItem_OnUsed;
	}
}
