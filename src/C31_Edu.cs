/*
 * Edu's controller for this chapter. It sets his speed and turns named wall and limit triggers
 * into one-sided speed limits. On the Stairs trigger it stops him and fades out. At the black
 * screen, after the stairs, it shows the doors room, hides the teachers room and moves him to
 * StarisDestination. It also makes that object C31_Door.NextDoor so a door there skips its next
 * entry.
 */
using UnityEngine;

public class C31_Edu : MonoBehaviour
{
	public static int MAX_SPEED = 4;
	public GameObject DoorsRoom;
	public GameObject TeachersRoom;
	public GameObject StarisDestination;
	private bool isOnStairs;

	#region MonoBehaviour Methods

	void Awake()
	{
		InventoryItem.OnUsed += InventoryItem_OnUsed;
		Fader.OnBlackScreen += Fader_OnBlackScreen;
	}

	void Start()
	{
		MovePlayer.SetSpeed(MAX_SPEED);
	}

	#endregion

	#region Private Methods

	void InventoryItem_OnUsed(string itemName)
	{
		// An item used with nothing selected shows the Points icon.
		if (string.IsNullOrEmpty(GameManager.SelectedObject))
		{
			C31_Icons.Show(C31_IconType.Points);
		}
	}

	private void Fader_OnBlackScreen()
	{
		// Door fades raise the same event too, so isOnStairs keeps this handler to stairs
		// transitions only.
		if (isOnStairs)
		{
			DoorsRoom.SetActive(true);
			TeachersRoom.SetActive(false);
			C31_Door.NextDoor = StarisDestination;
			transform.position = StarisDestination.transform.position;
			isOnStairs = false;

			// This undoes the stop set when he entered the Stairs trigger.
			MovePlayer.IsStop = false;
		}
	}

	#region Trigger Control Methods

	void OnTriggerEnter2D(Collider2D other)
	{
		if (other.transform.name == "HOUSE_WallExt_Right" || other.transform.name == "Room_Right")
		{
			MovePlayer.SetSpeed(MAX_SPEED, 0);
		}

		if (other.transform.name == "HOUSE_WallExt_Left" || other.transform.name == "Room_Left")
		{
			MovePlayer.SetSpeed(0, MAX_SPEED);
		}

		if (other.transform.name == "LimitLeft")
		{
			MovePlayer.SetSpeed(0, MAX_SPEED);
		}

		if (other.transform.name == "Stairs")
		{
			isOnStairs = true;
			MovePlayer.IsStop = true;
			Fader.Out();
		}
	}

	void OnTriggerExit2D(Collider2D other)
	{
		// Any trigger exit clears the icons and the selection and restores full speed, including
		// leaving a door or the machine.
		C31_Icons.HideAll();
		GameManager.SelectedObject = string.Empty;
		MovePlayer.SetSpeed(MAX_SPEED);
	}
	#endregion

	void OnDestroy()
	{
		InventoryItem.OnUsed -= InventoryItem_OnUsed;
		Fader.OnBlackScreen -= Fader_OnBlackScreen;
	}
	#endregion
}
