/*
 * Moves the player between paired doors through a fade. An interaction stores this door's
 * destination in the static NextDoor, calls Fader.Out and hides the UI. When Fader.OnBlackScreen
 * fires, only the door whose key still matches GameManager.SelectedObject acts. It puts the player
 * one unit right of the destination and flips the shared IsInside flag, which sets the camera
 * field of view and FollowPlayer.IncY.
 */
using UnityEngine;

public class C13_BricoDoor : MonoBehaviour
{
    public GameObject DoorDestiny;
    private Transform Player;
    private GameObject DoorON;
    /// <summary>
    /// Static so every door sees it. When the player lands inside the destination door's trigger,
    /// that door skips its prompt once and then clears the field.
    /// </summary>
    private static GameObject NextDoor;
    /// <summary>
    /// Set false in Awake and toggled on each crossing. After one pass it is true (field of view
    /// 55, IncY 3); after two it is false again (50, 2).
    /// </summary>
    private static bool IsInside;

    private void Awake()
    {
        GameScreen.OnInteraction += GameScreen_OnInteraction;
        InventoryItem.OnUsed += InventoryItem_OnUsed;
        Fader.OnBlackScreen += Fader_OnBlackScreen;
        Player = GameObject.Find(AssetsManager.NICO).transform;
        DoorON = transform.GetChild(0).gameObject;
        NextDoor = null;
        IsInside = false;
    }

    private void GameScreen_OnInteraction(string selectedObject)
    {
        if (selectedObject == "NICO_" + this.name)
        {
            DoorON.SetActive(false);
            Global.Audio.PlayOneShot(AudioManager.Sounds.FX_GUI_Interaction);
            NextDoor = DoorDestiny;
            Fader.Out();
            GameScreen.Instance.UI.SetActive(false);
        }
    }

    private void Fader_OnBlackScreen()
    {
        // Every door receives the black-screen event, so this key check keeps the other doors from
        // moving the player.
        if (GameManager.SelectedObject == "NICO_" + this.name)
        {
            Vector3 doorPosition = DoorDestiny.transform.position;
            Player.position = new Vector3(doorPosition.x + 1.0f, doorPosition.y, Player.position.z);
            IsInside = !IsInside;
            Camera.main.fieldOfView = IsInside ? 55 : 50;
            FollowPlayer.IncY = IsInside ? 3.0f : 2.0f;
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
