/*
 * Lets the player call the waiting figure at the bus stop. In the trigger, the first child is
 * shown as the highlight and the stop becomes the selected object. An interaction shows
 * WhiteWaiting and removes this component, while any item used on the stop only shows the points
 * icon. WhiteWaiting is hidden again when C23_CashRegister reports the shopping done.
 */
using UnityEngine;

public class C23_BusStop : MonoBehaviour
{
    public GameObject WhiteWaiting;
    private GameObject SignalON;

    private void Awake()
    {
        GameScreen.OnInteraction += GameScreen_OnInteraction;
        InventoryItem.OnUsed += InventoryItem_OnUsed;
        // This subscription is not removed in OnDestroy, so it outlasts the Destroy(this) below;
        // the till drops it when it goes.
        C23_CashRegister.OnShoppingDone += C23_CashRegister_OnShoppingDone;

        WhiteWaiting.SetActive(false);
        // The highlight is the first child, so the stop needs at least one child.
        SignalON = transform.GetChild(0).gameObject;
    }

    private void C23_CashRegister_OnShoppingDone()
    {
        WhiteWaiting.SetActive(false);
    }

    private void GameScreen_OnInteraction(string selectedObject)
    {
        if (selectedObject == "SOFIA_" + transform.name)
        {
            SignalON.SetActive(false);
            Global.Audio.PlayOneShot(AudioManager.Sounds.FX_GUI_Interaction);
            Global.Audio.PlayOneShot(AudioManager.Sounds.FX_C23_White);
            WhiteWaiting.SetActive(true);
            // Only the component goes. WhiteWaiting stays shown until OnShoppingDone, and
            // OnDestroy drops the interaction and item handlers.
            Destroy(this);
        }
    }

    private void InventoryItem_OnUsed(string itemName)
    {
        if (GameManager.SelectedObject == "SOFIA_" + transform.name)
        {
            SignalON.SetActive(false);
            C23_Icons.Show(C23_IconType.Points);
        }
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.transform.name == "SOFIA")
        {
            SignalON.SetActive(true);
            Global.Audio.PlayOneShot(AudioManager.Sounds.FX_GUI_ON);
            GameManager.SelectedObject = "SOFIA_" + transform.name;
        }
    }

    void OnTriggerExit2D(Collider2D other)
    {
        if (other.transform.name == "SOFIA")
        {
            SignalON.SetActive(false);
        }
    }

    private void OnDestroy()
    {
        GameScreen.OnInteraction -= GameScreen_OnInteraction;
        InventoryItem.OnUsed -= InventoryItem_OnUsed;
    }
}
