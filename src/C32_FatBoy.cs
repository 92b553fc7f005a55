/*
 * Handles the boy who trades food. Entering his trigger selects him while the big man is not
 * walking and he has no snack yet. Using EDU_Snack2 on him plays the use animation, swaps the
 * snack for EDU_Apple and plays two seconds of thanks. Any other item shows the points icon and
 * clears the selection.
 */
using UnityEngine;
using System.Collections;

public class C32_FatBoy : MonoBehaviour {

	public GameObject FatBoyON;
	private bool HasSnack;

	private Animator animator;

	void Awake () {
		InventoryItem.OnUsed += InventoryItem_OnUsed;
		animator = GetComponent<Animator>();
	}

	void Start () {
		HasSnack = false;
		animator.SetBool("isThanks", false);
	}

	private void InventoryItem_OnUsed (string itemName) {
		if(GameManager.SelectedObject == "EDU_FatBoy"){
			FatBoyON.SetActive(false);

			if(itemName == "EDU_Snack2"){
				Global.Audio.PlayOneShot(AudioManager.Sounds.FX_GUI_Interaction);
				C32_EduAnimations.Use();
				// Keeps later trigger entries from selecting him.
				HasSnack = true;
				InventoryManager.RemoveItem(itemName);
				InventoryManager.AddItem("EDU_Apple");
				StartCoroutine(GiveThanks());
			}
			else {
				C32_Icons.Show(C32_IconType.Points);
				GameManager.SelectedObject = string.Empty;
			}
		}
	}

	void OnTriggerEnter2D (Collider2D other) {
		// Any entry is ignored while the big man walks.
		if(C32_BigGuy.IsMoving)
			return;
		
		if(other.transform.name == "EDU" && !HasSnack){
			Global.Audio.PlayOneShot(AudioManager.Sounds.FX_GUI_ON);
			FatBoyON.SetActive(true);
			GameManager.SelectedObject = "EDU_FatBoy";
		}
	}
	
	void OnTriggerExit2D (Collider2D other) {
		if(other.transform.name == "EDU"){
			FatBoyON.SetActive(false);
		}
	}

	IEnumerator GiveThanks()
	{
		animator.SetBool("isThanks", true);
		yield return new WaitForSeconds(2f);
		animator.SetBool("isThanks", false);
	}

	void OnDestroy () {
		InventoryItem.OnUsed -= InventoryItem_OnUsed;
	}
}
