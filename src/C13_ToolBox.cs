/*
 * Tool box that moves to a table once NICO, owning the cool chair, interacts with it. Entering its
 * trigger highlights it and selects it as "NICO_" plus its name. Interacting either waits a second
 * and swaps in the table version, or shows the ladder icon for half a second. Afterwards, the
 * static IsDown flag and the disabled collider stop any further highlight.
 */
using System;
using UnityEngine;
using System.Collections;

public class C13_ToolBox : MonoBehaviour 
{
    #region VARIABLES

    /// <summary>
    /// Static, so Start resets it on every scene load.
    /// </summary>
    public static bool IsDown;

    private GameObject BoxON;
    private GameObject BoxOFF;
    private GameObject BoxTable;

    private Collider2D boxCollider;

    #endregion

    #region UNITY ACTIONS

    private void Awake()
    {
        GameScreen.OnInteraction += GameScreen_OnInteraction;
        InventoryItem.OnUsed += InventoryItem_OnUsed;

        // Child order is fixed: 0 is the highlight, 1 the box as first shown, and 2 the box on the
        // table.
        BoxON    = transform.GetChild(0).gameObject;
        BoxOFF   = transform.GetChild(1).gameObject;
        BoxTable = transform.GetChild(2).gameObject;

        boxCollider = GetComponent<Collider2D>();
    }

    private void Start()
    {
        IsDown = false;
        BoxON.SetActive(false);
        BoxTable.SetActive(false);
    }

    private void GameScreen_OnInteraction(string selectedObject)
    {
        if(selectedObject == "NICO_" + transform.name)
        {
            BoxON.SetActive(false);

            if (C13_Nico.HasCoolChair)
            {
                Global.Audio.PlayOneShot(AudioManager.Sounds.FX_GUI_Interaction);

                StartCoroutine(GetToolBox());
            }
            else
            {
                C13_Icons.Show(C13_IconType.Ladder, 0.5f);
            }
        }
    }

    private IEnumerator GetToolBox()
    {
        // The one-second wait runs before the box appears on the table.
        yield return new WaitForSeconds(1f);

        BoxON.SetActive(false);
        BoxOFF.SetActive(false);
        BoxTable.SetActive(true);
        // With the collider off, the trigger callbacks stop firing for this box.
        boxCollider.enabled = false;
        IsDown = true;
    }

    private void InventoryItem_OnUsed(string itemName)
    {
        if (GameManager.SelectedObject == "NICO_" + transform.name)
        {
            BoxON.SetActive(false);
            C13_Icons.Show(C13_IconType.Points);

            GameManager.SelectedObject = String.Empty;
        }
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.transform.name == "NICO" && !IsDown)
        {
            BoxON.SetActive(true);
            Global.Audio.PlayOneShot(AudioManager.Sounds.FX_GUI_ON);

            GameManager.SelectedObject = "NICO_" + transform.name;
        }
    }

    private void OnTriggerExit2D(Collider2D other)
    {
        if (other.transform.name == "NICO")
        {
            BoxON.SetActive(false);
        }
    }

    private void OnDestroy()
    {
        GameScreen.OnInteraction -= GameScreen_OnInteraction;
        InventoryItem.OnUsed -= InventoryItem_OnUsed;
    }

    #endregion   
}
