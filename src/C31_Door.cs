/*
 * Doors in a multi-room puzzle. Entering a door's trigger selects it, and interacting fades out.
 * At the black screen, a door whose DoorDestiny is named Downstairs resets the room count. Any
 * other door replaces its own DoorDestiny with Rooms.DoorDestinations[DoorsCount], calls AddDoor,
 * and records that destination as NextDoor. Edu is then moved to the destination, and NextDoor and
 * isEntering stop the arrival door from selecting itself.
 */
using UnityEngine;

public class C31_Door : MonoBehaviour
{
	/// <summary>
	/// Public and static so C31_Edu can also mark an arrival point after the stairs.
	/// </summary>
	public static GameObject NextDoor;
	public C31_Rooms Rooms;
	public GameObject DoorDestiny;
	private GameObject DoorON;
	private Transform Player;
	private static bool isEntering;

	#region Awake

	void Awake()
	{
		GameScreen.OnInteraction += GameScreen_OnInteraction;
		InventoryItem.OnUsed += InventoryItem_OnUsed;
		Fader.OnBlackScreen += Fader_OnBlackScreen;

		// Player is the C31_Edu child of the EDU object, so it is later positioned through
		// localPosition.
		Player = GameObject.Find("EDU").GetComponentInChildren<C31_Edu>().transform;
		DoorON = transform.GetChild(0).gameObject;
		// Static and shared by all doors, so every door's Awake sets it false again.
		isEntering = false;
	}

	#endregion

	#region GameScreen_OnInteraction

	private void GameScreen_OnInteraction(string selectedObject)
	{
		if (selectedObject == "EDU_" + transform.name)
		{
			DoorON.SetActive(false);
			Global.Audio.PlayOneShot(AudioManager.Sounds.FX_GUI_Interaction);
			Global.Audio.PlayOneShot(AudioManager.Sounds.FX_C21_Door01);
			Fader.Out();
		}
	}

	void Fader_OnBlackScreen()
	{
		if (GameManager.SelectedObject == "EDU_" + transform.name)
		{
			// DoorDestiny is overwritten below, so this check reads whatever destination the door
			// was last given, not its inspector value.
			if (DoorDestiny.name == "Downstairs")
			{
				C31_Rooms.ResetCount();
			}
			else
			{
				// DoorsCount must stay below the length of DoorDestinations, or this indexing
				// throws.
				DoorDestiny = Rooms.DoorDestinations[C31_Rooms.DoorsCount];
				NextDoor = DoorDestiny;
				C31_Rooms.AddDoor();
			}

			Rooms.SetFurniture();

			Vector3 destinyPos = DoorDestiny.transform.position;
			// Only x and y are copied; Edu keeps his own z.
			Player.localPosition = new Vector3(destinyPos.x, destinyPos.y, Player.localPosition.z);
			isEntering = true;
			GameManager.SelectedObject = string.Empty;
		}
	}

	#endregion

	#region OnItemUsed

	void InventoryItem_OnUsed(string itemName)
	{
		if (GameManager.SelectedObject == "EDU_" + transform.name)
		{
			DoorON.SetActive(false);

			C31_Icons.Show(C31_IconType.Points);
			GameManager.SelectedObject = string.Empty;
		}
	}

	#endregion

	#region Trigger Methods

	void OnTriggerEnter2D(Collider2D other)
	{
		if (other.transform.name == "EDU")
		{
			// The door just arrived at is skipped once, then NextDoor and isEntering clear.
			if (gameObject != NextDoor)
			{
				// A door other than NextDoor that is reached while isEntering is still set clears
				// the flag on this first entry without being selected.
				if (isEntering)
				{
					isEntering = false;
				}
				else
				{
					DoorON.SetActive(true);
					Global.Audio.PlayOneShot(AudioManager.Sounds.FX_GUI_ON);
					GameManager.SelectedObject = "EDU_" + transform.name;
					NextDoor = null;
				}
			}
			else
			{
				NextDoor = null;
				isEntering = false;
			}
		}
	}

	void OnTriggerExit2D(Collider2D other)
	{
		if (other.transform.name == "EDU")
		{
			DoorON.SetActive(false);
		}
	}
	#endregion

	#region OnDestroy

	void OnDestroy()
	{
		GameScreen.OnInteraction -= GameScreen_OnInteraction;
		InventoryItem.OnUsed -= InventoryItem_OnUsed;
		Fader.OnBlackScreen -= Fader_OnBlackScreen;
	}

	#endregion
}
