/*
 * Moves the player between paired elevator doors. Interacting records the destination door in a
 * static field and fades out. On the black screen, the selected elevator places the player just
 * below the destination and plays the elevator sound. When the player arrives, the destination's
 * trigger finds itself in NextDoor and clears it instead of highlighting, so arriving does not
 * select it at once.
 */
using UnityEngine;

public class C33_Elevator : MonoBehaviour
{
	#region Variables

	public GameObject DoorDestiny;
	private GameObject DoorON;
	private Transform Player;
	private static GameObject NextDoor;

	#endregion

	#region Methods

	private void Awake()
	{
		GameScreen.OnInteraction += GameScreen_OnInteraction;
		InventoryItem.OnUsed += InventoryItem_OnUsed;
		Fader.OnBlackScreen += Fader_OnBlackScreen;

		Player = GameObject.Find("EDU").transform;
		// Child 1 must be the highlight object.
		DoorON = transform.GetChild(1).gameObject;
	}

	private void GameScreen_OnInteraction (string selectedObject)
	{
		if (selectedObject == "EDU_" + transform.name) // This is for the editor, as this part is not shown if we use the exit trigger
		{
			DoorON.SetActive(false);
			Global.Audio.PlayOneShot(AudioManager.Sounds.FX_GUI_Interaction);
			C33_EduAnimations.Use ();                                       
			NextDoor = DoorDestiny;
			Fader.Out();
		}
	}

	private void Fader_OnBlackScreen()
	{
		if (GameManager.SelectedObject == "EDU_" + transform.name)
		{
			Vector3 pos = DoorDestiny.transform.localPosition;
			// Keeps the player's z. For example, a destination at local (5, 3) puts the player at
			// (5, 2).
			Player.localPosition = new Vector3(pos.x, pos.y - 1, Player.localPosition.z);
			Global.Audio.PlayOneShot(AudioManager.Sounds.FX_C13_Elevator, 0.6f);
			GameManager.SelectedObject = string.Empty;
		}
	}

	private void InventoryItem_OnUsed(string itemName)
	{
		if (GameManager.SelectedObject == "EDU_" + transform.name)
		{
			DoorON.SetActive(false); // This is for the editor, as this part is not shown if we use the exit trigger
			C33_Icons.Show(C33_IconType.Points);
			GameManager.SelectedObject = string.Empty;
		}
	}

	#endregion

	#region Events

	void OnTriggerEnter2D(Collider2D other)
	{
		if (other.transform.name == "EDU")
		{
			// Elevator_0R stays unselectable until the repair-finished flag is set.
			if (transform.name == "Elevator_0R" && !C33_NicoRepairing.HasFinished) // This is for cleanning the ChangeObject to block it.
				return;

			if (gameObject != NextDoor)
			{
				DoorON.SetActive (true);
				GameManager.SelectedObject = "EDU_" + transform.name;
				Global.Audio.PlayOneShot(AudioManager.Sounds.FX_GUI_ON);
			}
			else
			{
				NextDoor = null;
			}
		}
	}
	
	void OnTriggerExit2D(Collider2D other)
	{
		if (other.transform.name == "EDU")
		{
			DoorON.SetActive (false);
		}
	}

	#endregion

	private void OnDestroy()
	{
		GameScreen.OnInteraction -=  GameScreen_OnInteraction;
		InventoryItem.OnUsed -= InventoryItem_OnUsed;
		Fader.OnBlackScreen -= Fader_OnBlackScreen;
	}
}
