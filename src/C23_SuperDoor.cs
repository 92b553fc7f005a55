/*
 * A door that moves Sofia between outside and inside. When she enters its trigger it becomes the
 * selected object. An interaction with HasBasket set stores the destination in NextDoor, plays the
 * use animation and fades out; without the basket it shows the Basket icon. At the black screen
 * the selected door flips IsInside and places Sofia beside the destination.
 */
using UnityEngine;

public class C23_SuperDoor : MonoBehaviour 
{
	public Transform DoorDestiny;
	public GameObject DoorON;
	public GameObject DoorOFF;
	/// <summary>
	/// Static and shared by all doors: the arrival door compares itself with it so it does not
	/// select itself on landing.
	/// </summary>
	private static GameObject NextDoor;
	private Transform Player;
	/// <summary>
	/// Shared by all doors, so a single inside/outside state flips on every transit through any
	/// door.
	/// </summary>
	private static bool IsInside;


	void Awake()
	{
		GameScreen.OnInteraction += GameScreen_OnInteraction;
		InventoryItem.OnUsed += InventoryItem_OnUsed;
		Fader.OnBlackScreen += Fader_OnBlackScreen;

		Player = GameObject.Find("SOFIA").transform;
	}

	void Start()
	{
		// Each door's Start sets it back to false.
		IsInside = false;
		DoorON.SetActive(false);
		DoorOFF.SetActive(true);
	}

	private void GameScreen_OnInteraction(string selectedObject)
	{
		if (selectedObject == "SOFIA_" + transform.name)
		{
			if (C23_Sofia.HasBasket)
			{
				NextDoor = DoorDestiny.gameObject;
				Global.Audio.PlayOneShot(AudioManager.Sounds.FX_GUI_Interaction);
				C23_SofiaAnimations.Use();
				Fader.Out();
			}
			else
			{
				DoorON.SetActive(false);
				DoorOFF.SetActive(true);
				C23_Icons.Show(C23_IconType.Basket);
			}
		}
	}

	void Fader_OnBlackScreen()
	{
		// Every door receives the black-screen event, but only the currently selected one acts.
		if (GameManager.SelectedObject == "SOFIA_" + transform.name)
		{
			IsInside = !IsInside;

			Vector3 destinyPos = DoorDestiny.position;
			// For a destination at (10, 5), going inside gives (11, 4) and going outside gives
			// (11, 4.9), keeping Sofia's own z.
			Player.position = new Vector3(destinyPos.x + 1f, destinyPos.y + (IsInside ? -1f : -0.1f), Player.position.z);
			// Both branches give 50.
			Camera.main.fieldOfView = (IsInside ? 50 : 50);
			FollowPlayer.IncY = (IsInside ? 3 : 2);
			GameManager.SelectedObject = string.Empty;
		}
	}

	void InventoryItem_OnUsed(string itemName)
	{
		if (GameManager.SelectedObject == "SOFIA_" + transform.name)
		{
			DoorON.SetActive(false);
			DoorOFF.SetActive(true);
			C23_Icons.Show(C23_IconType.Points);
			GameManager.SelectedObject = string.Empty;
		}
	}

	void OnTriggerEnter2D(Collider2D other)
	{
		if (other.transform.name == "SOFIA")
		{
			// The arrival door skips selection once and clears NextDoor, so later entries select
			// it normally.
			if (gameObject != NextDoor)
			{
				DoorON.SetActive(true);
				DoorOFF.SetActive(false);
				GameManager.SelectedObject = "SOFIA_" + transform.name;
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
		if (other.transform.name == "SOFIA")
		{
			DoorON.SetActive(false);
			DoorOFF.SetActive(true);
		}
	}

	void OnDestroy()
	{
		GameScreen.OnInteraction -= GameScreen_OnInteraction;
		InventoryItem.OnUsed -= InventoryItem_OnUsed;
		Fader.OnBlackScreen -= Fader_OnBlackScreen;
	}
}
