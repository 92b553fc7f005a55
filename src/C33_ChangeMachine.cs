/*
 * Drives a change machine that starts unpowered and shows its powered sprite when C33_RetroEnergy
 * raises its activation event. It can be selected only after activation, before the played flag of
 * C33_Edu is set, and while no change-coin item is held. Using the wallet item opens the change
 * game window if C33_RetroCar reports the placed flag; every other case shows the points icon.
 */
using UnityEngine;

public class C33_ChangeMachine : MonoBehaviour
{
	public GameObject PowerON;
	public GameObject PowerOFF;
	public GameObject ChangeMachineON;
	public GameObject WindowChangeGame;

	#region Methods

	private void Awake()
	{
		InventoryItem.OnUsed += InventoryItem_OnUsed;
		C33_RetroEnergy.OnActivated += C33_RetroEnergy_OnActivated;

		// Childs
		ChangeMachineON = transform.GetChild(0).gameObject;
		// Child 0 is the highlight, child 1 the powered sprite and child 2 the unpowered one.
		// These lookups replace any values set in the inspector.
		PowerON = transform.GetChild(1).gameObject;
		PowerOFF = transform.GetChild(2).gameObject;
	}

	private void Start()
	{
		ChangeMachineON.SetActive (false);
		PowerON.SetActive (false);
		PowerOFF.SetActive (true);
	}

	private void InventoryItem_OnUsed(string itemName)
	{
		if (GameManager.SelectedObject == "EDU_" + transform.name)
		{
			ChangeMachineON.SetActive (false); // This is for the editor, as this part is not shown if we use the exit trigger
			// Cleared before the item is checked, so every outcome of the use ends the selection.
			GameManager.SelectedObject = string.Empty;

			if (itemName == "EDU_Wallet")
			{
				if (C33_RetroCar.IsClaraPlaced)
				{
					Global.Audio.PlayOneShot(AudioManager.Sounds.FX_GUI_Interaction);
					WindowChangeGame.SetActive(true);
				}
				else
				{
					C33_Icons.Show(C33_IconType.Points);
				}
			}
			else
			{
				C33_Icons.Show(C33_IconType.Points);
			}
		}
	}

	private void C33_RetroEnergy_OnActivated ()
	{
		PowerON.SetActive(true);
		PowerOFF.SetActive(false);
	}

	#endregion

	#region Events
	
	void OnTriggerEnter2D(Collider2D other)
	{
		if (other.transform.name == "EDU" && C33_RetroEnergy.IsActivated && !C33_Edu.ClaraHasPlayed && (InventoryManager.GetItem("EDU_ChangeCoin") == null))
		{
			ChangeMachineON.SetActive (true);
			Global.Audio.PlayOneShot(AudioManager.Sounds.FX_GUI_ON);
			GameManager.SelectedObject = "EDU_" + transform.name;
		}
	}
	
	void OnTriggerExit2D(Collider2D other)
	{
		if (other.transform.name == "EDU")
		{
			ChangeMachineON.SetActive (false);
		}
	}
	
	#endregion

	private void OnDestroy()
	{
		InventoryItem.OnUsed -= InventoryItem_OnUsed;
		C33_RetroEnergy.OnActivated -= C33_RetroEnergy_OnActivated;
	}
}
