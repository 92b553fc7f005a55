/*
 * Television that SOFIA can switch off. Entering its trigger highlights it and selects
 * "SOFIA_HouseTV", and an interaction turns off the noise, waves and highlight. Using an item on
 * it shows the dots icon instead.
 */
using System;
using UnityEngine;

public class C21_HouseTV : MonoBehaviour 
{
    #region VARIABLES

    public GameObject HouseTVON;
    public GameObject Noise;
    public GameObject Waves;

    #endregion

    #region UNITY ACTIONS

    private void Awake()
    {
        GameScreen.OnInteraction += GameScreen_OnInteraction;
        InventoryItem.OnUsed += InventoryItem_OnUsed;
    }

    private void Start()
    {
        // The highlight starts off, while noise and waves stay on until the TV is switched off.
        HouseTVON.SetActive(false);
        Noise.SetActive(true);
        Waves.SetActive(true);
    }

    private void GameScreen_OnInteraction(string selectedObject)
    {
        if (selectedObject == "SOFIA_HouseTV")
        {
            Noise.SetActive(false);
            Global.Audio.PlayOneShot(AudioManager.Sounds.FX_GUI_Interaction);

            HouseTVON.SetActive(false);
            Waves.SetActive(false);

            // Removes only this component, not the object. Its OnDestroy drops both handlers, so
            // the TV stays off and never highlights again.
            Destroy(this);
        }
    }

    private void InventoryItem_OnUsed(string itemName)
    {
        if (GameManager.SelectedObject == "SOFIA_HouseTV")
        {
            HouseTVON.SetActive(false);
            C21_Icons.Show(C21_IconType.Points);

            GameManager.SelectedObject = String.Empty;
        }
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.transform.name == "SOFIA")
        {
            Global.Audio.PlayOneShot(AudioManager.Sounds.FX_GUI_ON);
            HouseTVON.SetActive(true);

            GameManager.SelectedObject = "SOFIA_HouseTV";
        }
    }

    private void OnTriggerExit2D(Collider2D other)
    {
        if (other.transform.name == "SOFIA")
        {
            HouseTVON.SetActive(false);
        }
    }

    private void OnDestroy()
    {
        GameScreen.OnInteraction -= GameScreen_OnInteraction;
        InventoryItem.OnUsed -= InventoryItem_OnUsed;
    }

    #endregion
}
