/*
 * Handles one door between the hallway and a teacher room. Entering its trigger highlights it and
 * selects "EDU_" plus the object's name. Interacting then either fades out, when IsAllowed is set,
 * or raises OnForbidden. Fader_OnBlackScreen finishes the move on the black screen by placing the
 * player at DoorDestiny, hiding Hallway and showing TeacherRoom. The static NextDoor remembers the
 * target door so that arriving on it does not select it at once.
 */
using UnityEngine;

public class C31_TeacherDoor : MonoBehaviour {

	/// <summary>
	/// Static, so every door raises the same event; C31_Secretary listens to it and turns angry.
	/// </summary>
	public static event GameEventHandler OnForbidden;
	/// <summary>
	/// Shared by every door; C31_Secretary clears it in Awake and sets it once she gets the snack.
	/// </summary>
	public static bool IsAllowed;
	private GameObject DoorON;
	public GameObject DoorDestiny;
	private static GameObject NextDoor;
	public GameObject TeacherRoom;
	public GameObject Hallway;
	public GameObject BioTeacher = null;
	private Transform Player;

	void Awake () {
		GameScreen.OnInteraction += GameScreen_OnInteraction;
		InventoryItem.OnUsed += InventoryItem_OnUsed;
		Fader.OnBlackScreen += Fader_OnBlackScreen;
		// An object named EDU with a C31_Edu below it must exist when Awake runs.
		Player = GameObject.Find("EDU").GetComponentInChildren<C31_Edu>().transform;
		// The first child is the highlight.
		DoorON = transform.GetChild(0).gameObject;
	}

	private void GameScreen_OnInteraction (string selectedObject) {
		if(selectedObject == "EDU_"+transform.name){
			DoorON.SetActive(false);
			if(IsAllowed) {
				DoorON.SetActive(false);
				Global.Audio.PlayOneShot(AudioManager.Sounds.FX_GUI_Interaction);
				Global.Audio.PlayOneShot(AudioManager.Sounds.FX_C21_Door01);
				// Stored before fading so OnTriggerEnter2D can recognise the arrival door.
				NextDoor = DoorDestiny;
				Fader.Out();
			}
			else {
				if(OnForbidden != null)
					OnForbidden();
			}
		}
	}

	void Fader_OnBlackScreen ()
	{
		// Every door hears the black-screen event; only the one still selected moves the player.
		if(GameManager.SelectedObject == "EDU_"+transform.name){
			if(BioTeacher != null)
				BioTeacher.SetActive(!C31_Children.IsTeacher);

			Vector3 destiny = DoorDestiny.transform.position;
			// Only x and y come from the destination; the player keeps its own z.
			Player.localPosition = new Vector3(destiny.x, destiny.y, Player.localPosition.z);

			Hallway.SetActive(false);

			TeacherRoom.SetActive(true);

			GameManager.SelectedObject = string.Empty;
		}
	}

	void InventoryItem_OnUsed (string itemName) {
		if(GameManager.SelectedObject == "EDU_"+transform.name){
			DoorON.SetActive(false);
			C31_Icons.Show(C31_IconType.Points);
			GameManager.SelectedObject = string.Empty;
		}
	}
	
	void OnTriggerEnter2D (Collider2D other) {
		if(other.transform.name == "EDU"){
			// The player lands inside the destination door's trigger; that one entry is skipped
			// and NextDoor is cleared, so the next entry works normally.
			if(gameObject != NextDoor){
				DoorON.SetActive(true);
				Global.Audio.PlayOneShot(AudioManager.Sounds.FX_GUI_ON);
				GameManager.SelectedObject = "EDU_"+transform.name;
			}
			else
				NextDoor = null;
		}
	}
	
	void OnTriggerExit2D (Collider2D other) {
		if(other.transform.name == "EDU"){
			DoorON.SetActive(false);
		}
	}

	void OnDestroy () {
		GameScreen.OnInteraction -= GameScreen_OnInteraction;
		InventoryItem.OnUsed -= InventoryItem_OnUsed;
		Fader.OnBlackScreen -= Fader_OnBlackScreen;
	}
}
