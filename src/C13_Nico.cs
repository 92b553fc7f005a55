/*
 * Player hooks of the chapter. They reset the chapter's static item flags, set NICO's walking
 * speed, and block movement one way at walls and level limits. Leaving any trigger restores full
 * speed and clears the selected object, so a selection does not outlive the contact.
 */
using System;
using UnityEngine;

public class C13_Nico : MonoBehaviour 
{
    #region VARIABLES

    public GameObject Normal;
    public GameObject CoolChair;

    /// <summary>
    /// Speed given to every direction that is left open.
    /// </summary>
    public static int MAX_SPEED = 4;

    public static bool HasCoolChair;
    public static bool HasMoney;
    public static bool HasTools;

    #endregion

    #region UNITY ACTIONS

    private void Awake()
    {
        InventoryItem.OnUsed += InventoryItem_OnUsed;

        // These flags are static and outlive scene loads, so each load starts with none of the
        // items.
        HasCoolChair = false;
        HasMoney = false;
        HasTools = false;

        MovePlayer.SetSpeed(MAX_SPEED);
    }

    private void InventoryItem_OnUsed(string itemName)
    {
        // An item used with nothing selected still gets the dots icon as feedback.
        if (String.IsNullOrEmpty(GameManager.SelectedObject))
        {
            C13_Icons.Show(C13_IconType.Points);
        }
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        C13_Icons.HideAll();

        if (other.transform.name.Contains("Wall"))
        {
            // A negative x scale gives the same blocking as LimitLeft; otherwise the blocking
            // matches LimitRight.
            if (transform.localScale.x < 0)
            {
                MovePlayer.SetSpeed(0, MAX_SPEED);
            }
            else
            {
                MovePlayer.SetSpeed(MAX_SPEED, 0);
            }
        }
        else if (other.transform.name == "ParkingSignal")
        {
            MovePlayer.SetSpeed(0, MAX_SPEED);
        }
        else if (other.transform.name == "LimitLeft")
        {
            MovePlayer.SetSpeed(0, MAX_SPEED);
        }
        else if (other.transform.name == "LimitRight")
        {
            MovePlayer.SetSpeed(MAX_SPEED, 0);
        }
    }

    private void OnTriggerExit2D(Collider2D other)
    {
        C13_Icons.HideAll();

        MovePlayer.SetSpeed(MAX_SPEED);
        GameManager.SelectedObject = String.Empty;
    }

    private void OnDestroy()
    {
        InventoryItem.OnUsed -= InventoryItem_OnUsed;
    }

    #endregion
}
