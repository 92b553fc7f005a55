/*
 * Runs the till: an item used on it while it is selected is checked, and only the full basket is
 * accepted. If C23_Sofia.BagIsCorrect, the till shows the OK screen, makes Juan thank, gives the
 * shopping bag, raises OnShoppingDone and removes itself. Otherwise it shows the error screen and
 * gives the empty basket back. Every use on the till ends by clearing the highlight and the
 * selected object.
 */
using UnityEngine;

public class C23_CashRegister : MonoBehaviour
{
    public static event GameEventHandler OnShoppingDone;
    public GameObject CashON;
    public GameObject ScreenOK, ScreenError;
    public Animator JuanAnimator;

    private void Awake()
    {
        InventoryItem.OnUsed += InventoryItem_OnUsed;
        ScreenOK.SetActive(false);
        ScreenError.SetActive(false);
    }

    private void InventoryItem_OnUsed(string itemName)
    {
        if (GameManager.SelectedObject == "SOFIA_" + transform.name)
        {
            if (itemName == "SOFIA_BasketFull")
            {
                Global.Audio.PlayOneShot(AudioManager.Sounds.FX_GUI_Interaction);

                InventoryManager.RemoveItem("SOFIA_BasketFull");
                C23_SofiaAnimations.Use();

                if (C23_Sofia.BagIsCorrect)
                {
                    ScreenOK.SetActive(true);
                    ScreenError.SetActive(false);
                    JuanAnimator.SetBool("isThanks", true);
                    Global.Audio.PlayOneShot(AudioManager.Sounds.FX_GUI_Right);
                    Global.Audio.PlayOneShot(AudioManager.Sounds.FX_C13_Cash);

                    InventoryManager.AddItem("SOFIA_ShoppingBag");

                    if (OnShoppingDone != null) OnShoppingDone();

                    // Unity destroys the component only after this call, so the two lines after
                    // the branch still run.
                    Destroy(this);
                }
                else
                {
                    ScreenError.SetActive(true);
                    ScreenOK.SetActive(false);
                    Global.Audio.PlayOneShot(AudioManager.Sounds.FX_GUI_Error);

                    // Returning SOFIA_Basket in place of the full one lets the player fill the
                    // basket and try again.
                    InventoryManager.AddItem("SOFIA_Basket");
                }
            }
            else C23_Icons.Show(C23_IconType.Points);

            CashON.SetActive(false);
            GameManager.SelectedObject = string.Empty;
        }
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.transform.name == "SOFIA")
        {
            CashON.SetActive(true);
            Global.Audio.PlayOneShot(AudioManager.Sounds.FX_GUI_ON);
            GameManager.SelectedObject = "SOFIA_" + transform.name;
        }
    }

    void OnTriggerExit2D(Collider2D other)
    {
        if (other.transform.name == "SOFIA")
        {
            CashON.SetActive(false);
        }
    }

    private void OnDestroy()
    {
        InventoryItem.OnUsed -= InventoryItem_OnUsed;
        // Setting the event to null drops every subscriber, including the handler of C23_BusStop.
        OnShoppingDone = null;
    }
}
