/*
 * Doors that move SOFIA to a paired door behind a fade. A door selects itself when SOFIA enters
 * it, and an interaction records its destination in the shared NextDoor and fades out. On the
 * black screen, the selected door moves SOFIA next to the destination. The destination then skips
 * selecting itself once, so arriving does not offer the way straight back.
 */
using System;
using UnityEngine;

public class C21_Door : MonoBehaviour 
{
    #region VARIABLES

    private GameObject DoorON;
    private Transform Player;

    public GameObject DoorDestiny;
    /// <summary>
    /// Static and shared by all doors. The door used sets it, and the destination clears it when
    /// SOFIA arrives inside.
    /// </summary>
    private static GameObject NextDoor;

    #endregion

    #region UNITY ACTIONS

    private void Awake()
    {
        GameScreen.OnInteraction += GameScreen_OnInteraction;
        InventoryItem.OnUsed += InventoryItem_OnUsed;
        Fader.OnBlackScreen += Fader_OnBlackScreen;

        // Moves the child holding C21_Sofia, not the SOFIA root, and requires an object named
        // SOFIA in the scene.
        Player = GameObject.Find("SOFIA").GetComponentInChildren<C21_Sofia>().transform;
        DoorON = transform.GetChild(0).gameObject;
    }

    private void GameScreen_OnInteraction(string selectedObject)
    {
        if (selectedObject == "SOFIA_" + transform.name)
        {
            DoorON.SetActive(false);

            Global.Audio.PlayOneShot(AudioManager.Sounds.FX_GUI_Interaction);
            Global.Audio.PlayOneShot(AudioManager.Sounds.FX_C21_Door01);

            NextDoor = DoorDestiny;
            Fader.Out();
        }
    }

    private void InventoryItem_OnUsed(string itemName)
    {
        if (GameManager.SelectedObject == "SOFIA_" + transform.name)
        {
            DoorON.SetActive(false);
            C21_Icons.Show(C21_IconType.Points);

            GameManager.SelectedObject = String.Empty;
        }
    }

    private void Fader_OnBlackScreen()
    {
        // Every door hears OnBlackScreen, but only the still-selected door moves the player.
        if (GameManager.SelectedObject == "SOFIA_" + transform.name)
        {
            Vector3 pos = NextDoor.transform.localPosition;
            // Places SOFIA 0.2 below the destination and keeps her z. For example, a door at (3,
            // 1.5) puts her at (3, 1.3).
            Player.localPosition = new Vector3(pos.x, pos.y - 0.2f, Player.localPosition.z);
            GameManager.SelectedObject = String.Empty;
        }
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.transform.name == "SOFIA")
        {
            if (gameObject != NextDoor)
            {
                DoorON.SetActive(true);

                GameManager.SelectedObject = "SOFIA_" + transform.name;
                Global.Audio.PlayOneShot(AudioManager.Sounds.FX_GUI_ON);
            }
            else
            {
                NextDoor = null;
            }
        }
    }

    private void OnTriggerExit2D(Collider2D other)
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

    #endregion
}
