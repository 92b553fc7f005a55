/*
 * Handles the bus driver. Entering his trigger selects him until he has the candy. Using EDU_Candy
 * on him plays the player's use animation, sets the static HasCandy, takes the candy, plays a
 * two-second thanks animation and turns the display ON; the stop button and display read these.
 * Any other item shows the points icon and clears the selection.
 */
using UnityEngine;
using System.Collections;

public class C32_Driver : MonoBehaviour {

	public GameObject DriverON;
	public static bool HasCandy;

	private Animator animator;

	void Awake () {
		InventoryItem.OnUsed += InventoryItem_OnUsed;
		animator = GetComponent<Animator>();
	}

	void Start () {
		// Reset in Start because a static value outlives scene loads.
		HasCandy = false;
	}

	private void InventoryItem_OnUsed (string itemName) {
		if(GameManager.SelectedObject == "EDU_Driver"){
			DriverON.SetActive(false);

			if(itemName == "EDU_Candy"){
				Global.Audio.PlayOneShot(AudioManager.Sounds.FX_GUI_Interaction);
				C32_EduAnimations.Use();
				HasCandy = true;
				InventoryManager.RemoveItem(itemName);
				StartCoroutine(GiveThanks());
				C32_Display.SetLightsON();
			}
			else {
				C32_Icons.Show(C32_IconType.Points);
				GameManager.SelectedObject = string.Empty;
			}
		}
	}

	void OnTriggerEnter2D (Collider2D other) {
		// Once he has the candy he can no longer be selected.
		if(other.transform.name == "EDU" && !HasCandy){
			DriverON.SetActive(true);
			Global.Audio.PlayOneShot(AudioManager.Sounds.FX_GUI_ON);
			GameManager.SelectedObject = "EDU_Driver";
		}
	}
	
	void OnTriggerExit2D (Collider2D other) {
		if(other.transform.name == "EDU"){
			DriverON.SetActive(false);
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
