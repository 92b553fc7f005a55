/*
 * Runs a door that the object named SOFIA can open. Entering the trigger lights the door's
 * highlight child and writes "SOFIA_" plus the object name into GameManager.SelectedObject. The
 * GameScreen interaction event and the InventoryItem use event then act on that selection. The
 * door named Door_Blue opens on interaction only when both the card and the mobile are held. Green
 * and Yellow doors open when the matching key is used on them, and that key is removed. Opening
 * swaps to the open look, turns off the collider and calls the one-argument SetSpeed.
 */
using UnityEngine;

public enum C21_DoorColor
{
    Green,
    Yellow
}

/// <summary>
/// C21_ key door.
/// </summary>
public class C21_KeyDoor : MonoBehaviour
{
    /// <summary>
    /// Awake finds these three by child order: child 0 is the highlight, child 1 the closed look
    /// and child 2 the open look. Reordering the children in the scene changes which one shows.
    /// </summary>
    private GameObject doorON;
    private GameObject doorOFF;
    private GameObject doorOpen;
    private Collider2D doorCollider;

    /// <summary>
    /// Picks the key that InventoryItem_OnUsed accepts. The blue door is matched by name in the
    /// interaction handler, which does not read this value.
    /// </summary>
    public C21_DoorColor Type;

    private void Awake()
    {
        // The handlers are added here and removed in OnDestroy, so they live only as long as this
        // object.
        GameScreen.OnInteraction += GameScreen_OnInteraction;
        InventoryItem.OnUsed += InventoryItem_OnUsed;

        doorON = transform.GetChild(0).gameObject;
        doorOFF = transform.GetChild(1).gameObject;
        doorOpen = transform.GetChild(2).gameObject;
        doorCollider = GetComponent<Collider2D>();
    }

    // Use this for initialization
    void Start()
    {
        // The door always starts closed and blocking, whatever state its children were saved in.
        doorCollider.enabled = true;
        doorON.SetActive(false);
        doorOFF.SetActive(true);
        doorOpen.SetActive(false);
    }

    #region EVENTS

    private void GameScreen_OnInteraction(string selectedObject)
    {
        // This fixed string only matches while the object is named Door_Blue, because that is the
        // name OnTriggerEnter2D writes into the selection.
        if (selectedObject == "SOFIA_Door_Blue")
        {
            // Both items must be held. If either is missing, the door just loses its highlight and
            // the selection is cleared.
            bool card = InventoryManager.GetItem("SOFIA_Card");
            bool mob = InventoryManager.GetItem("SOFIA_Mobile");
            if (card == true && mob == true)
            {
                Global.Audio.PlayOneShot(AudioManager.Sounds.FX_GUI_Interaction);
                doorON.SetActive(false);
                doorOFF.SetActive(false);
                doorOpen.SetActive(true);
                doorCollider.enabled = false;
                // The one-argument call replaces any two-argument speed that OnTriggerEnter2D set
                // on entry.
                MovePlayer.SetSpeed(C21_Sofia.MAX_SPEED);
            }
            // Runs whether or not the door opened, so a failed try still ends the selection.
            doorON.SetActive(false);
            GameManager.SelectedObject = string.Empty;
        }
    }

    /// <summary>
    /// Inventorys the item on used.
    /// </summary>
    private void InventoryItem_OnUsed(string itemName)
    {
        // Only reacts when this door is the selected object; items used on other objects are
        // ignored here.
        if (GameManager.SelectedObject == "SOFIA_" + transform.name)
        {
            // Door Green and Yellow
            switch (Type)
            {
                case C21_DoorColor.Green:
                    if (itemName == "SOFIA_KeyGreen")
                    {
                        Global.Audio.PlayOneShot(AudioManager.Sounds.FX_GUI_Interaction);
                        doorON.SetActive(false);
                        doorOFF.SetActive(false);
                        doorOpen.SetActive(true);
                        doorCollider.enabled = false;
                        // The key is consumed only on success. A wrong item leaves the inventory
                        // as it was and shows the Points icon.
                        InventoryManager.RemoveItem(itemName);
                        MovePlayer.SetSpeed(C21_Sofia.MAX_SPEED);
                    }
                    else
                    {
                        C21_Icons.Show(C21_IconType.Points);
                    }
                    break;

                case C21_DoorColor.Yellow:
                    if (itemName == "SOFIA_KeyYellow")
                    {
                        Global.Audio.PlayOneShot(AudioManager.Sounds.FX_GUI_Interaction);
                        doorON.SetActive(false);
                        doorOFF.SetActive(false);
                        doorOpen.SetActive(true);
                        doorCollider.enabled = false;
                        InventoryManager.RemoveItem(itemName);
                        MovePlayer.SetSpeed(C21_Sofia.MAX_SPEED);
                    }
                    else
                    {
                        C21_Icons.Show(C21_IconType.Points);
                    }
                    break;
            }
            doorON.SetActive(false);
            GameManager.SelectedObject = string.Empty;
        }
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.transform.name == "SOFIA")
        {
            if (MovePlayer.Right)
            {
                // tape le bug
                MovePlayer.SetSpeed(C21_Sofia.MAX_SPEED, 0);
            }

            // Door_Blue hides all icons first, then highlights and selects only when both items
            // are held. Every other door always highlights and selects, even without its key, so a
            // wrong item can still reach the used-item handler.
            if (transform.name == "Door_Blue")
            {
                C21_Icons.HideAll();
                bool card = InventoryManager.GetItem("SOFIA_Card");
                bool mob = InventoryManager.GetItem("SOFIA_Mobile");
                if (card == true && mob == true)
                {
                    doorON.SetActive(true);
                    Global.Audio.PlayOneShot(AudioManager.Sounds.FX_GUI_ON);
                    GameManager.SelectedObject = "SOFIA_" + transform.name;
                }
            }
            else
            {
                doorON.SetActive(true);
                Global.Audio.PlayOneShot(AudioManager.Sounds.FX_GUI_ON);
                GameManager.SelectedObject = "SOFIA_" + transform.name;
            }
        }
    }

    private void OnTriggerExit2D(Collider2D other)
    {
        if (other.transform.name == "SOFIA")
        {
            doorON.SetActive(false);
            // Leaving the door restores full speed, which also lifts the two-argument speed that
            // entry may have set.
            MovePlayer.SetSpeed(C21_Sofia.MAX_SPEED);
        }
    }

    private void OnDestroy()
    {
        GameScreen.OnInteraction -= GameScreen_OnInteraction;
        InventoryItem.OnUsed -= InventoryItem_OnUsed;
    }

    #endregion EVENTS
}
