/*
 * Exit door of the chapter. While NICO stands in its trigger, the door glows and becomes the
 * selected object under the key "NICO_" plus its own name. Interacting with it then saves progress
 * and fades to the chapter end, while using an inventory item on it only shows the dots icon.
 */
using System;
using UnityEngine;

public class C13_MinijobsDoor : MonoBehaviour 
{
    #region VARIABLES

    private GameObject DoorON;

    #endregion

    #region UNITY ACTIONS

    private void Awake()
    {
        GameScreen.OnInteraction += GameScreen_OnInteraction;
        InventoryItem.OnUsed += InventoryItem_OnUsed;

        // The first child is the highlight shown while the player is in range.
        DoorON = transform.GetChild(0).gameObject;
    }

    private void GameScreen_OnInteraction(string selectedObject)
    {
        if (selectedObject == "NICO_" + transform.name)
        {
            DoorON.SetActive(false);
            Global.Audio.PlayOneShot(AudioManager.Sounds.FX_GUI_Interaction);

            // Raises the saved chapter to 2 but never lowers a higher one, and saves only when the
            // value changed.
            if (Global.Configuration.CurrentChapter < 2)
            {
                Global.Configuration.CurrentChapter = 2;
                Global.Configuration.Save();
            }
                
            WindowTips.Chapter = 1;
            Fader.Out(SceneType.Chapter_End);
        }
    }

    private void InventoryItem_OnUsed(string itemName)
    {
        if (GameManager.SelectedObject == "NICO_" + transform.name)
        {
            DoorON.SetActive(false);
            C13_Icons.Show(C13_IconType.Points);

            // Clearing the selection means a later item use no longer matches this door until NICO
            // enters the trigger again.
            GameManager.SelectedObject = String.Empty;
        }
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.transform.name == "NICO")
        {
            DoorON.SetActive(true);
            Global.Audio.PlayOneShot(AudioManager.Sounds.FX_GUI_ON);

            GameManager.SelectedObject = "NICO_" + transform.name;
        }
    }

    private void OnTriggerExit2D(Collider2D other)
    {
        if (other.transform.name == "NICO")
        {
            DoorON.SetActive(false);
        }
    }

    private void OnDestroy()
    {
        GameScreen.OnInteraction -= GameScreen_OnInteraction;
        InventoryItem.OnUsed -= InventoryItem_OnUsed;
    }

    #endregion
}
