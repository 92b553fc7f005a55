/*
 * Handles the basket trade. In the trigger, the basket is highlighted and selected under the fixed
 * key SOFIA_Basket. Using the teddy bear on it makes Clara happy, swaps the bear for the basket in
 * the inventory, sets C23_Sofia.HasBasket, and removes both basket objects and this component. Any
 * other item only shows the points icon.
 */
using UnityEngine;

public class C23_Edu : MonoBehaviour
{
    public GameObject BasketON;
    public GameObject BasketOFF;

    private void Awake()
    {
        InventoryItem.OnUsed += InventoryItem_OnUsed;
    }

    private void Start()
    {
        BasketON.SetActive(false);
        BasketOFF.SetActive(true);
    }

    private void InventoryItem_OnUsed(string itemName)
    {
		// The key is fixed here rather than built from the object's name.
		if (GameManager.SelectedObject == "SOFIA_Basket")
        {
            BasketON.SetActive(false);

            if (itemName == "SOFIA_TeddyBear")
            {
                Global.Audio.PlayOneShot(AudioManager.Sounds.FX_GUI_Interaction);
                C23_SofiaAnimations.Use();
				C23_Clara.SetHappy();
                
				InventoryManager.RemoveItem (itemName);
                InventoryManager.AddItem("SOFIA_Basket");
                C23_Sofia.HasBasket = true;

                // Both basket objects are destroyed, so nothing is left to highlight once the
                // trade is done.
                Destroy(this.BasketON);
                Destroy(this.BasketOFF);
                Destroy(this);
            }
            else C23_Icons.Show(C23_IconType.Points);
        }
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.transform.name == "SOFIA")
        {
            this.BasketON.SetActive(true);
            Global.Audio.PlayOneShot(AudioManager.Sounds.FX_GUI_ON);
            GameManager.SelectedObject = "SOFIA_Basket";
        }
    }

    void OnTriggerExit2D(Collider2D other)
    {
        if (other.transform.name == "SOFIA")
        {
            this.BasketON.SetActive(false);
        }
    }

    private void OnDestroy()
    {
        InventoryItem.OnUsed -= InventoryItem_OnUsed;
    }
}
