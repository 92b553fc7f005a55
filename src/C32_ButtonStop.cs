/*
 * Handles the bus stop button. Entering its trigger selects it unless the big man stands on it.
 * Pressing it fades to Chapter03_03 only when the fifth display light and the ON display are both
 * active and the driver has the candy. Pressing at any other light, or using an item on it, shows
 * the points icon.
 */
using UnityEngine;

public class C32_ButtonStop : MonoBehaviour {

	public GameObject ButtonON;
	public C32_Display Display;

	void Awake () {
		GameScreen.OnInteraction += GameScreen_OnInteraction;
		InventoryItem.OnUsed += InventoryItem_OnUsed;
	}
	
	private void GameScreen_OnInteraction(string selectedObject) {
		if(selectedObject == "EDU_ButtonStop"){
			ButtonON.SetActive(false);
			
			// Lights[4] is the last light C32_Display cycles to; ON turns active when the driver
			// gets the candy.
			bool isLastNumber = Display.Lights[4].activeInHierarchy && C32_Display.ON.activeInHierarchy;
			
			if(isLastNumber){
				// At the last light without the candy nothing happens and the selection stays.
				if(C32_Driver.HasCandy) {
					Global.Audio.PlayOneShot(AudioManager.Sounds.FX_C13_Elevator);
					Fader.Out (SceneType.Chapter03_03);
				}
			}
			else {
				C32_Icons.Show(C32_IconType.Points);
				GameManager.SelectedObject = string.Empty;
			}
		}
	}
	
	private void InventoryItem_OnUsed (string itemName) {
		if(GameManager.SelectedObject == "EDU_ButtonStop"){
			ButtonON.SetActive(false);
			
			C32_Icons.Show(C32_IconType.Points);
			GameManager.SelectedObject = string.Empty;
		}
	}

	void OnTriggerEnter2D (Collider2D other) {
		if(other.transform.name == "EDU" && !C32_BigGuy.IsOnButton){
			ButtonON.SetActive(true);
			Global.Audio.PlayOneShot(AudioManager.Sounds.FX_GUI_ON);
			GameManager.SelectedObject = "EDU_ButtonStop";
		}
	}
	
	void OnTriggerExit2D (Collider2D other) {
		if(other.transform.name == "EDU"){
			ButtonON.SetActive(false);
		}
	}

	void OnDestroy () {
		GameScreen.OnInteraction -= GameScreen_OnInteraction;
		InventoryItem.OnUsed -= InventoryItem_OnUsed;
	}

}
