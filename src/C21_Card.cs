/*
 * Card that SOFIA picks up. Entering its trigger highlights it and selects it as "SOFIA_Card", and
 * an interaction adds it to the inventory and destroys the object. Using an item on it only shows
 * the dots icon.
 */
using System;
using UnityEngine;

public class C21_Card : MonoBehaviour 
{
    #region VARIABLES

    public GameObject CardON;

    #endregion

    #region UNITY ACTIONS

    private void Awake()
    {
        GameScreen.OnInteraction += GameScreen_OnInteraction;
        InventoryItem.OnUsed += InventoryItem_OnUsed;
    }

    private void GameScreen_OnInteraction(string selectedObject)
    {
        if (selectedObject == "SOFIA_Card")
        {
            Global.Audio.PlayOneShot(AudioManager.Sounds.FX_GUI_Interaction);
            // The inventory item name equals the selection key, so the two strings must change
            // together.
            InventoryManager.AddItem("SOFIA_Card");
            // Destroying the object runs OnDestroy, which removes both event handlers.
            Destroy(gameObject);
        }
    }

    private void InventoryItem_OnUsed(string itemName)
    {
        if (GameManager.SelectedObject == "SOFIA_Card")
        {
            CardON.SetActive(false);
            C21_Icons.Show(C21_IconType.Points);

            GameManager.SelectedObject = String.Empty;
        }
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.transform.name == "SOFIA")
        {
            Global.Audio.PlayOneShot(AudioManager.Sounds.FX_GUI_ON);
            CardON.SetActive(true);

            GameManager.SelectedObject = "SOFIA_Card";
        }
    }

    private void OnTriggerExit2D(Collider2D other)
    {
        if (other.transform.name == "SOFIA")
        {
            CardON.SetActive(false);
        }
    }

    private void OnDestroy()
    {
        GameScreen.OnInteraction -= GameScreen_OnInteraction;
        InventoryItem.OnUsed -= InventoryItem_OnUsed;
    }

    #endregion
}
