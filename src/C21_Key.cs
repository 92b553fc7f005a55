/*
 * Coloured keys that SOFIA can pick up. Each key glows and selects "SOFIA_Key" plus its colour
 * when SOFIA enters its trigger. Every key hears the interaction event, but only the key whose
 * colour matches the current selection adds its item to the inventory and destroys itself. Using
 * an item while a key is selected shows the dots icon instead.
 */
using System;
using UnityEngine;

public class C21_Key : MonoBehaviour
{
    #region VARIABLES

    public GameObject KeyON;
    public C21_DoorKey Type;

    #endregion

    #region UNITY ACTIONS

    private void Awake()
    {
        GameScreen.OnInteraction += GameScreen_OnInteraction;
        InventoryItem.OnUsed += InventoryItem_OnUsed;
    }

    private void GameScreen_OnInteraction(string selectedObject)
    {
        // Reads GameManager.SelectedObject rather than the event argument, so the selection set on
        // trigger enter decides which key is taken.
        if (Type == C21_DoorKey.Yellow && GameManager.SelectedObject == "SOFIA_KeyYellow")
        {
            Global.Audio.PlayOneShot(AudioManager.Sounds.FX_GUI_Interaction);
            // Destroying the key runs OnDestroy, which drops both handlers.
            InventoryManager.AddItem("SOFIA_KeyYellow");
            Destroy(gameObject);
        }
        else if (Type == C21_DoorKey.Green && GameManager.SelectedObject == "SOFIA_KeyGreen")
        {
            Global.Audio.PlayOneShot(AudioManager.Sounds.FX_GUI_Interaction);
            InventoryManager.AddItem("SOFIA_KeyGreen");
            Destroy(gameObject);
        }
        else if (Type == C21_DoorKey.Blue && GameManager.SelectedObject == "SOFIA_KeyBlue")
        {
            Global.Audio.PlayOneShot(AudioManager.Sounds.FX_GUI_Interaction);
            InventoryManager.AddItem("SOFIA_KeyBlue");
            Destroy(gameObject);
        }
    }

    private void InventoryItem_OnUsed(string itemName)
    {
        // Only the selected key, named by its colour, shows the dots icon and clears its glow.
        if (GameManager.SelectedObject == "SOFIA_Key" + Type)
        {
            KeyON.SetActive(false);
            C21_Icons.Show(C21_IconType.Points);

            GameManager.SelectedObject = String.Empty;
        }
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.transform.name == "SOFIA")
        {
            // The sound plays on any entry. Each of the three colours then turns on the glow and
            // sets its own key, so Green selects "SOFIA_KeyGreen".
            Global.Audio.PlayOneShot(AudioManager.Sounds.FX_GUI_ON);

            if (Type == C21_DoorKey.Yellow)
            {
                KeyON.SetActive(true);
                GameManager.SelectedObject = "SOFIA_KeyYellow";
            }
            else if (Type == C21_DoorKey.Green)
            {
                KeyON.SetActive(true);
                GameManager.SelectedObject = "SOFIA_KeyGreen";
            }
            else if (Type == C21_DoorKey.Blue)
            {
                KeyON.SetActive(true);
                GameManager.SelectedObject = "SOFIA_KeyBlue";
            }
        }
    }

    private void OnTriggerExit2D(Collider2D other)
    {
        if (other.transform.name == "SOFIA")
        {
            // Leaving only hides the glow, and the selection stays until something else clears it,
            // such as an item use.
            KeyON.SetActive(false);
        }
    }

    private void OnDestroy()
    {
        GameScreen.OnInteraction -= GameScreen_OnInteraction;
        InventoryItem.OnUsed -= InventoryItem_OnUsed;
    }

    #endregion
}

/// <summary>
/// Colour of a C21_Key; the item is "SOFIA_Key" plus the colour.
/// </summary>
public enum C21_DoorKey
{
    Yellow,
    Green,
    Blue
}
