/*
 * Carries the player between elevator doors through a fade, and refuses while
 * C13_Nico.HasCoolChair is set. With the cool chair, an interaction shows the Kilograms icon.
 * Otherwise it calls C13_NicoAnimations.Use, stores the destination in the static NextDoor and
 * calls Fader.Out. The matching door's black-screen handler then puts the player one unit below
 * the destination, plays the elevator sound and clears the selection.
 */
using UnityEngine;

public class C13_Elevator : MonoBehaviour
{
    public GameObject DoorDestiny;
    private GameObject DoorON;
    private Transform Player;
    /// <summary>
    /// Separate from the door class's field of the same name. It suppresses the prompt once on the
    /// destination elevator, when the player arrives inside its trigger.
    /// </summary>
    private static GameObject NextDoor;

    private void Awake()
    {
        GameScreen.OnInteraction += GameScreen_OnInteraction;
        InventoryItem.OnUsed += InventoryItem_OnUsed;
        Fader.OnBlackScreen += Fader_OnBlackScreen;
        Player = GameObject.Find(AssetsManager.NICO).transform;
        // The prompt is child 1 here, not child 0.
        DoorON = transform.GetChild(1).gameObject;
        NextDoor = null;
    }

    private void GameScreen_OnInteraction(string selectedObject)
    {
        if (selectedObject == "NICO_" + this.name)
        {
            DoorON.SetActive(false);
            if (C13_Nico.HasCoolChair)
            {
                C13_Icons.Show(C13_IconType.Kilograms);
            }
            else
            {
                Global.Audio.PlayOneShot(AudioManager.Sounds.FX_GUI_Interaction);
                C13_NicoAnimations.Use();
                NextDoor = DoorDestiny;
                Fader.Out();
                GameScreen.Instance.UI.SetActive(false);
            }
        }
    }

    private void Fader_OnBlackScreen()
    {
        if (GameManager.SelectedObject == "NICO_" + this.name)
        {
            Vector3 doorPosition = DoorDestiny.transform.localPosition;
            // Local positions are used, so the offset is in the parent's space: a destination at
            // (4, 10) puts the player at (4, 9), keeping his own z.
            Player.localPosition = new Vector3(doorPosition.x, doorPosition.y - 1.0f, Player.localPosition.z);
            Global.Audio.PlayOneShot(AudioManager.Sounds.FX_C13_Elevator, 0.6f);
            GameScreen.Instance.UI.SetActive(true);
            GameManager.SelectedObject = string.Empty;
        }
    }

    private void InventoryItem_OnUsed(string itemName)
    {
        if (GameManager.SelectedObject == "NICO_" + this.name)
        {
            DoorON.SetActive(false);
            C13_Icons.Show(C13_IconType.Points);
            GameManager.SelectedObject = string.Empty;
        }
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.transform.name == AssetsManager.NICO)
        {
            if (this.gameObject != NextDoor)
            {
                DoorON.SetActive(true);
                Global.Audio.PlayOneShot(AudioManager.Sounds.FX_GUI_ON);
                GameManager.SelectedObject = "NICO_" + this.name;
            }
            else
            {
                NextDoor = null;
            }
        }
    }

    private void OnTriggerExit2D(Collider2D other)
    {
        if (other.transform.name == AssetsManager.NICO)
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
