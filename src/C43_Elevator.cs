/*
 * Moves the player between elevator doors through a fade. Entering a door's trigger marks
 * "QUANERIO_" plus its name as selected; a click plays the use animation, stores DoorDestiny in
 * the static NextDoor and fades out. When the screen goes black, the door that is still selected
 * moves the player just below DoorDestiny and clears the selection.
 */
using UnityEngine;

public class C43_Elevator : MonoBehaviour {

    public GameObject DoorDestiny;

    GameObject DoorON;
    Transform Player;
    static GameObject NextDoor;

	void Awake () {
        GameScreen.OnInteraction += new InteractionEventHandler(GameScreen_OnInteraction);
        InventoryItem.OnUsed += new ItemUsedEventHandler(InventoryItem_OnUsed);
        Fader.OnBlackScreen += new GameEventHandler(Fader_OnBlackScreen);

        Player = GameObject.Find("QUANERIO").transform;
        DoorON = transform.GetChild(1).gameObject;
    }

    void GameScreen_OnInteraction(string selectedObject) {
        if (selectedObject == "QUANERIO_" + transform.name) {
            //Sound and hide icon
            Global.Audio.PlayOneShot(AudioManager.Sounds.FX_GUI_Interaction);
            // The selection stays set here because Fader_OnBlackScreen uses it to pick which
            // elevator moves the player.
            DoorON.SetActive(false);

            C43_QuanerioAnimations.Use();

            //Set destiny
            NextDoor = DoorDestiny;
            Fader.Out();
        }
    }


    void Fader_OnBlackScreen() {
        if (GameManager.SelectedObject == "QUANERIO_" + transform.name) {
            Vector3 doorPos = DoorDestiny.transform.localPosition;
            // Example: a destination at (10, 2) puts the player at (10, 1), keeping the player's
            // own z.
            Player.localPosition = new Vector3(doorPos.x, doorPos.y - 1, Player.localPosition.z);
            Global.Audio.PlayOneShot(AudioManager.Sounds.FX_C13_Elevator, .6f);
            GameManager.SelectedObject = string.Empty;
        }
    }


    void InventoryItem_OnUsed(string itemName) {
        if (GameManager.SelectedObject == "QUANERIO_" + transform.name) {
            DoorON.SetActive(false);
            C43_Icons.Show(C43_IconType.Points);
            
            //Reset current object
            GameManager.SelectedObject = string.Empty;
        }
    }


	void OnTriggerEnter2D (Collider2D other) {
        if (other.transform.name == "QUANERIO") {

            // The destination door's trigger finds itself equal to NextDoor on arrival, so it
            // skips the highlight and clears NextDoor; this requires DoorDestiny to be the
            // destination elevator's own GameObject. Without the check the player would land with
            // the destination door already selected.
            if (this.gameObject != NextDoor) {
                DoorON.SetActive(true);
                Global.Audio.PlayOneShot(AudioManager.Sounds.FX_GUI_ON);

                //Current object selected
                GameManager.SelectedObject = "QUANERIO_" + transform.name;
            } else {
                NextDoor = null;
            }
        }
    }

	void OnTriggerExit2D (Collider2D other) {
        if (other.transform.name == "QUANERIO") {
            DoorON.SetActive(false);
        }
    }

    void OnDestroy() {
        GameScreen.OnInteraction -= new InteractionEventHandler(GameScreen_OnInteraction);
        InventoryItem.OnUsed -= new ItemUsedEventHandler(InventoryItem_OnUsed);
        Fader.OnBlackScreen -= new GameEventHandler(Fader_OnBlackScreen);
    }
}
