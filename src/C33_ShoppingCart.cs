/*
 * Lets the player pick up a basket. The trigger highlights it and sets the "EDU_Basket" key only
 * while the inventory lacks that item; the interaction event then adds the item and hides the
 * basket in the scene. Using an inventory item while the basket is selected only shows the points
 * icon and clears the selection.
 */
using UnityEngine;

public class C33_ShoppingCart : MonoBehaviour {

    public GameObject BasketON;
    public GameObject BasketOFF;

    private void Awake()
    {
        GameScreen.OnInteraction += GameScreen_OnInteraction;
        InventoryItem.OnUsed += InventoryItem_OnUsed;
    }

    private void Start()
    {
        BasketON.SetActive(false);
        BasketOFF.SetActive(true);
    }

    private void GameScreen_OnInteraction(string selectedObject)
    {
        if (selectedObject == "EDU_Basket" )
        {
            BasketON.SetActive(false);
            Global.Audio.PlayOneShot(AudioManager.Sounds.FX_GUI_Interaction);
           
            GameManager.SelectedObject = string.Empty;
            C33_EduAnimations.Use();
            InventoryManager.AddItem("EDU_Basket");
            // Hiding BasketOFF removes the basket from the scene once it is in the inventory.
            BasketOFF.SetActive(false);
        }
    }

    private void InventoryItem_OnUsed(string itemName)
    {
        if (GameManager.SelectedObject == "EDU_Basket")
        {
            BasketON.SetActive(false);
            C33_Icons.Show(C33_IconType.Points);
            GameManager.SelectedObject = string.Empty;
        }
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        // GetItem returning null means the basket isn't held, so the pickup is offered only while
        // the player lacks it.
        if (other.transform.name == "EDU" && InventoryManager.GetItem("EDU_Basket") == null)
        {
            BasketON.SetActive(true);
            Global.Audio.PlayOneShot(AudioManager.Sounds.FX_GUI_ON);

            GameManager.SelectedObject = "EDU_Basket";
        }
    }

    private void OnTriggerExit2D(Collider2D other)
    {
        if (other.transform.name == "EDU")
        {
            BasketON.SetActive(false);
        }
    }

    private void OnDestroy()
    {
        GameScreen.OnInteraction -= GameScreen_OnInteraction;
        InventoryItem.OnUsed -= InventoryItem_OnUsed;
    }

}
