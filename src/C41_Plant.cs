/*
 * Reacts to items used on the plant. An empty crate is placed as Box, and a bug item makes the
 * plant grow if it matches RequiredBugType. Once the plant is grown and the crate matches
 * RequiredBoxType, in either order, QuanerioAnimationCoroutine walks the player past the plant and
 * hands over to the farmer, whose animations call GatherVegetables to fill the crate. Selection
 * uses the parent's name, and picking the crate back up resets the crate state.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class C41_Plant : MonoBehaviour
{
    public GameObject PlantON;
    public GameObject PlantGrowON;
    public GameObject Box;
    public C41_FarmerAnimation Farmer;
    public Collider2D FarmerCollider;

    public BugType RequiredBugType;
    public BoxType RequiredBoxType;

    private bool isRightBox;
    private bool isGrown;
    /// <summary>
    /// Holds at most one type: the crate currently standing at the plant.
    /// </summary>
    private List<BoxType> currentBox;
    private Transform currentPlayer;

    private void Awake()
    {
        GameScreen.OnInteraction += GameScreen_OnInteraction;
        InventoryItem.OnUsed += InventoryItem_OnUsed;
        // The player must be named "QUANERIO" and active during Awake, or Find returns null.
        currentPlayer = GameObject.Find("QUANERIO").transform;
        currentBox = new List<BoxType>();
    }

    private void Start()
    {
        PlantON.SetActive(false);
    }

    private void GameScreen_OnInteraction(string selectedObject)
    {
        if (GameManager.SelectedObject == transform.parent.name)
        {
            PlantON.SetActive(false);
            C41_Icons.Show(C41_IconType.DontKnow);
            GameManager.SelectedObject = string.Empty;
        }
        else if (GameManager.SelectedObject == Box.name)
        {
            // This branch runs when C41_Box's own handler picks up the crate, because that handler
            // leaves the selection set to the crate's name.
            isRightBox = false;
            currentBox = new List<BoxType>();
        }
    }

    private void InventoryItem_OnUsed(string itemName)
    {
        if (GameManager.SelectedObject == transform.parent.name)
        {
            Global.Audio.PlayOneShot(AudioManager.Sounds.FX_GUI_Interaction);
            PlantON.SetActive(false);
            GameManager.SelectedObject = string.Empty;

            if (itemName == "QUANERIO_BlueEmpty")
            {
                LeaveBox(BoxType.QUANERIO_Blue);
            }
            else if (itemName == "QUANERIO_GreenEmpty")
            {
                LeaveBox(BoxType.QUANERIO_Green);
            }
            else if (itemName == "QUANERIO_RedEmpty")
            {
                LeaveBox(BoxType.QUANERIO_Red);
            }
            else if (itemName.Contains("Bug"))
            {
                // Any item whose name contains "Bug" comes here, and LeaveBug decides whether it
                // is the right one.
                LeaveBug(itemName);
            }
            else
            {
                C41_Icons.Show(C41_IconType.Points);
            }
        }
    }

    private void LeaveBox(BoxType type)
    {
        Box.SetActive(true);
        Box.GetComponent<C41_Box>().SetType(type);
        // The comparison comes after SetType, so it uses the crate's new type.
        isRightBox = Box.GetComponent<C41_Box>().BoxType == RequiredBoxType;

        // Item names are the enum name plus "Empty", for example QUANERIO_Blue becomes
        // "QUANERIO_BlueEmpty".
        InventoryManager.RemoveItem(type.ToString() + "Empty");

        // For example, if a green crate stands here and a blue one is left, the green empty item
        // is given back unless it is already held, and the list then holds only blue.
        if (currentBox.Count == 0)
        {
            currentBox.Add(type);
        }
        else
        {
            switch (currentBox[0])
            {
                case BoxType.QUANERIO_Blue:
                    if (!InventoryManager.GetItem("QUANERIO_BlueEmpty"))
                    {
                        InventoryManager.AddItem("QUANERIO_BlueEmpty");
                    }
                    break;
                case BoxType.QUANERIO_Green:
                    if (!InventoryManager.GetItem("QUANERIO_GreenEmpty"))
                    {
                        InventoryManager.AddItem("QUANERIO_GreenEmpty");
                    }
                    break;
                case BoxType.QUANERIO_Red:
                    if (!InventoryManager.GetItem("QUANERIO_RedEmpty"))
                    {
                        InventoryManager.AddItem("QUANERIO_RedEmpty");
                    }
                    break;
            }

            currentBox = new List<BoxType>();
            currentBox.Add(type);
        }

        // Only a grown plant judges the crate; until then the crate just waits, and LeaveBug
        // starts the sequence later.
        if (isGrown)
        {
            if (isRightBox)
            {
                // The crate's collider is turned off so it cannot be picked up during the harvest;
                // OnOKAnimation_End turns it back on.
                Box.GetComponent<Collider2D>().enabled = false;
                StartCoroutine(QuanerioAnimationCoroutine());
            }
            else
            {
                Farmer.Set(C41_FarmerAnimationType.Error);
            }
        }
    }

    private void LeaveBug(string bugName)
    {
        // The bug item is used up whether it is right or wrong.
        InventoryManager.RemoveItem(bugName);
        if (RequiredBugType.ToString() == bugName)
        {
            PlantGrowON.SetActive(true);
            isGrown = true;

            if (isRightBox)
            {
                Box.GetComponent<Collider2D>().enabled = false;
                StartCoroutine(QuanerioAnimationCoroutine());
            }
        }
        else
        {
            Farmer.Set(C41_FarmerAnimationType.Error);
        }
    }

    public IEnumerator QuanerioAnimationCoroutine()
    {
        GameScreen.Instance.UI.SetActive(false);
        // Block and the hidden UI stay set until C41_FarmerAnimation.OnOKAnimation_End clears
        // them.
        MovePlayer.Block = true;
        MovePlayer.Right = true;

        // For example, with the plant at x = 10, the player walks right until x reaches 13, then
        // faces left and waits while the farmer walks.
        Vector3 endPos = transform.position + new Vector3(3, 0, 0);
        while (currentPlayer.position.x < endPos.x)
        {
            yield return new WaitForEndOfFrame();
        }

        MovePlayer.Right = false;
        currentPlayer.transform.localScale = new Vector3(-0.6f, 0.6f, 1);
        Farmer.MovePlayerToRight();
    }

    public void GatherVegetables()
    {
        // The crate is filled only if it still matches RequiredBoxType.
        FarmerCollider.enabled = false;
        if (isRightBox)
        {
            PlantGrowON.SetActive(false);
            Box.GetComponent<C41_Box>().Fill();
        }
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.transform.name == "QUANERIO")
        {
            PlantON.SetActive(true);
            Global.Audio.PlayOneShot(AudioManager.Sounds.FX_GUI_ON);
            // Uses the parent's name, so each plant needs a uniquely named parent to keep its
            // selection and handlers apart from other plants.
            GameManager.SelectedObject = transform.parent.name;
        }
    }

    private void OnTriggerExit2D(Collider2D other)
    {
        if (other.transform.name == "QUANERIO")
        {
            PlantON.SetActive(false);
        }
    }

    private void OnDestroy()
    {
        GameScreen.OnInteraction -= GameScreen_OnInteraction;
        InventoryItem.OnUsed -= InventoryItem_OnUsed;
    }
}

/// <summary>
/// Bug a plant needs; C41_Plant compares the member name with the item name.
/// </summary>
public enum BugType
{
    QUANERIO_ShyBug,
    QUANERIO_ScareBug,
    QUANERIO_HappyBug,
    QUANERIO_LazyBug,
    QUANERIO_AngryBug,
    QUANERIO_ProudBug
}
