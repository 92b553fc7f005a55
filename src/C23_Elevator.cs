/*
 * Moves the player between paired elevator doors. An interaction with the selected door stores its
 * destination in the shared NextDoor and fades out; on the black screen, that same door places the
 * player under DoorDestiny. NextDoor keeps the arrival door from highlighting and selecting itself
 * when the player lands in its trigger. Any item used on a door only shows the points icon.
 */
using UnityEngine;

public class C23_Elevator : MonoBehaviour
{
    public GameObject DoorDestiny;
    GameObject DoorON;

    private Transform Player;
    private static GameObject NextDoor;

    private void Awake()
    {
        GameScreen.OnInteraction += GameScreen_OnInteraction;
        InventoryItem.OnUsed += InventoryItem_OnUsed;
        Fader.OnBlackScreen += Fader_OnBlackScreen;
        Player = GameObject.Find("SOFIA").transform;

        // The highlight is the second child, so each door needs at least two children.
        DoorON = transform.GetChild(1).gameObject;
    }

    private void GameScreen_OnInteraction(string selectedObject)
    {
        if (selectedObject == "SOFIA_" + transform.name)
        {
            Global.Audio.PlayOneShot(AudioManager.Sounds.FX_GUI_Interaction);

            this.DoorON.SetActive(false);
            C23_SofiaAnimations.Use();
            NextDoor = this.DoorDestiny;
            Fader.Out();
        }
    }

    private void Fader_OnBlackScreen()
    {
        // Every elevator hears the black screen, but only the door whose key is still selected
        // moves the player. Clearing the key afterwards stops any later handler from matching.
        if (GameManager.SelectedObject == "SOFIA_" + transform.name)
        {
            Vector3 destinyPos = this.DoorDestiny.transform.localPosition;
            // The player is placed one unit below the destination door and keeps her own z. A door
            // at local (12, 3) puts her at (12, 2).
            Player.localPosition = new Vector3(destinyPos.x, destinyPos.y - 1, Player.localPosition.z);

            Global.Audio.PlayOneShot(AudioManager.Sounds.FX_C13_Elevator, 0.6f);
            GameManager.SelectedObject = string.Empty;
        }
    }

    private void InventoryItem_OnUsed(string itemName)
    {
		if (GameManager.SelectedObject == "SOFIA_" + transform.name)
        {
            DoorON.SetActive(false);
            C23_Icons.Show(C23_IconType.Points);

            GameManager.SelectedObject = string.Empty;
        }
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.transform.name == "SOFIA")
        {
            // The arrival trigger uses up NextDoor once, so leaving and entering that door again
            // selects it as usual.
            if (this.gameObject != NextDoor)
            {
                DoorON.SetActive(true);
                Global.Audio.PlayOneShot(AudioManager.Sounds.FX_GUI_ON);
                GameManager.SelectedObject = "SOFIA_" + transform.name;
            }
            else NextDoor = null;
        }
    }

    void OnTriggerExit2D(Collider2D other)
    {
        if (other.transform.name == "SOFIA")
        {
            DoorON.SetActive(false);
        }
    }

    private void OnDestroy()
    {
        GameScreen.OnInteraction -= GameScreen_OnInteraction;
        InventoryItem.OnUsed -= InventoryItem_OnUsed;
        Fader.OnBlackScreen -= Fader_OnBlackScreen;
    }
}
