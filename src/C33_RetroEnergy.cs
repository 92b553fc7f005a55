/*
 * Controls a power point that accepts a basket item and shows an activated look once Activate is
 * called. When the player comes near, it highlights and sets the selection key, unless it is
 * already activated or has the basket. Using "EDU_Basket" then places the basket. Activate sets
 * the shared IsActivated flag and raises OnActivated, which swaps this object's activated and
 * deactivated visuals.
 */
using UnityEngine;

public class C33_RetroEnergy : MonoBehaviour {

    /// <summary>
    /// These statics are reset in Start, so each load begins unpowered and without the basket.
    /// </summary>
    public static bool IsBasketPlaced;
    public static bool IsActivated;

    public GameObject LightsON;
    public GameObject Basket;

    private GameObject Activated;
    private GameObject Desactivated;

    public static event GameEventHandler OnActivated;

    private void Awake()
    {
        InventoryItem.OnUsed += InventoryItem_OnUsed;
        OnActivated += C33_RetroEnergy_OnActivated;

        // Depends on child order: 0 is the highlight, 2 the activated look and 3 the deactivated
        // one. This replaces any LightsON set in the Inspector.
        LightsON = transform.GetChild(0).gameObject;
        Activated = transform.GetChild(2).gameObject;
        Desactivated = transform.GetChild(3).gameObject;
    }

    private void Start()
    {
        IsActivated = false;
        IsBasketPlaced = false;

        LightsON.SetActive(false);
        Basket.SetActive(false);
        Activated.SetActive(false);
        Desactivated.SetActive(true);
    }

    // Comprueba si el objeto seleccionado es correcto y si es así, lo usa
    private void InventoryItem_OnUsed(string itemName)
    {
        if (GameManager.SelectedObject == "EDU_" + this.transform.name)
        {
            // Any other item shows the points icon; in both cases the highlight and the selection
            // are cleared.
            if (itemName == "EDU_Basket")
            {
                Global.Audio.PlayOneShot(AudioManager.Sounds.FX_GUI_Interaction);
                C33_EduAnimations.Use();
                IsBasketPlaced = true;
                Basket.SetActive(true);
                InventoryManager.RemoveItem("EDU_Basket");
            }
            else C33_Icons.Show(C33_IconType.Points);

            LightsON.SetActive(false);
            GameManager.SelectedObject = string.Empty;
        }
    }

    private void C33_RetroEnergy_OnActivated()
    {
        Activated.SetActive(true);
        Desactivated.SetActive(false);
    }

    public static void Activate()
    {
        IsActivated = true;

        // The null check skips raising the event when nothing is subscribed.
        if (OnActivated != null) OnActivated();
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        // Once the basket is placed or the power is on, the spot no longer highlights or takes the
        // selection.
        if (other.transform.name == "EDU" && !IsActivated && !IsBasketPlaced)
        {
            LightsON.SetActive(true);
            Global.Audio.PlayOneShot(AudioManager.Sounds.FX_GUI_ON);

            GameManager.SelectedObject = "EDU_" + this.transform.name;
        }
    }

    private void OnTriggerExit2D(Collider2D other)
    {
        if (other.transform.name == "EDU")
        {
            LightsON.SetActive(false);
        }
    }

    private void OnDestroy()
    {
        InventoryItem.OnUsed -= InventoryItem_OnUsed;
        OnActivated -= C33_RetroEnergy_OnActivated;
    }

}
