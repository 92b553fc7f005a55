/*
 * A snack machine. It is selected when EDU enters, unless the children are currently pushing him
 * away. Using EDU_Wallet while it is selected plays its sounds and adds EDU_Snack. Other items, or
 * a wallet used with another object selected, do nothing here.
 */
using UnityEngine;

public class C31_ChocMachine : MonoBehaviour
{
	public GameObject MachineON;

	#region MonoBehaviour Methods

	void Awake()
	{
		InventoryItem.OnUsed += InventoryItem_OnUsed;
	}
	#endregion

	#region Private Methods

	private void InventoryItem_OnUsed(string itemName)
	{
		if (GameManager.SelectedObject == "EDU_ChocMachine" && itemName == "EDU_Wallet")
		{
			Global.Audio.PlayOneShot(AudioManager.Sounds.FX_GUI_Interaction);
			Global.Audio.PlayOneShot(AudioManager.Sounds.FX_C31_ChocMachine);
			
			MachineON.SetActive(false);
			InventoryManager.AddItem("EDU_Snack");
			
			// Destroy(this) removes only this component. OnDestroy then unsubscribes, so no second
			// snack can be given, while the GameObject and its trigger remain.
			Destroy(this);
		}
	}

	private void OnTriggerEnter2D(Collider2D other)
	{
		if (other.transform.name == "EDU" && !C31_Children.isPlayerInArea)
		{
			MachineON.SetActive(true);
			Global.Audio.PlayOneShot(AudioManager.Sounds.FX_GUI_ON);
			
			GameManager.SelectedObject = "EDU_ChocMachine";
		}
	}

	private void OnTriggerExit2D(Collider2D other)
	{
		if (other.transform.name == "EDU")
		{
			MachineON.SetActive(false);
		}
	}

	private void OnDestroy()
	{
		InventoryItem.OnUsed -= InventoryItem_OnUsed;
	}
	#endregion
}
