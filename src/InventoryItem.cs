/*
 * Backs one inventory slot. Assigning ItemName stores the item's identifier and swaps the slot's
 * Image sprite for that item, and UseItem announces the stored name through the static OnUsed
 * event. Because the event is static, one subscription hears uses from every slot; GameScreen
 * listens to it to hide its action button. The icon lookup is a fixed switch from identifier to
 * index in the Sprites array.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

/// <summary>
/// Signature of OnUsed listeners, which receive the identifier of the used item.
/// </summary>
public delegate void ItemUsedEventHandler(string itemName);

/// <summary>
/// Control de cada ranura de barra de herramientas
/// </summary>
public class InventoryItem : MonoBehaviour
{
    #region Variables not visible in inspector
    #endregion

    #region Public variables
    /// <summary>
    /// Item icons indexed by the switch in SetImage. For every case there to work, this array must
    /// hold at least 51 sprites, up to index 50.
    /// </summary>
    public Sprite[] Sprites;
    #endregion

    #region Private variables
    /// <summary>
    /// Backing field for ItemName. Only the property setter writes it, so each new name also
    /// refreshes the icon.
    /// </summary>
    private string itemName;

    /// <summary>
    /// Shared by every InventoryItem; the handler gets the name of whichever slot called UseItem.
    /// </summary>
    public static event ItemUsedEventHandler OnUsed;
    #endregion     

    /// <summary>
    /// Nombre del item
    /// </summary>
    public string ItemName
    {
        get
        {
            return itemName;
        }
        set
        {
            // The name is stored first, and the icon is then set from the new value on every
            // assignment, even when the name is unchanged.
            itemName = value;
            SetImage(itemName);
        }
    }

    #region Functionality
    /// <summary>
    /// Evento de usar el ítem
    /// </summary>
    public void UseItem()
    {
        // With no subscriber the call does nothing. Otherwise every handler gets the current
        // ItemName, which is null if it was never assigned.
        if (OnUsed != null)
        {
            OnUsed.Invoke(ItemName);
        }
    }

    /// <summary>
    /// Asigna la imagen del ítem actual
    /// </summary>
    /// <param name="itemName">Nombre del ítem</param>
    private void SetImage(string itemName)
    {
        // Starting from the current sprite means that an identifier not listed below, including
        // null or empty, leaves the slot's icon unchanged.
        Sprite sprite = GetComponent<Image>().sprite;
        switch (itemName)
        {
            // NICO_ items take indexes 0 to 11 in order.
            case "NICO_CreditCard":
                sprite = Sprites[0];
                break;
            case "NICO_Mobile":
                sprite = Sprites[1];
                break;
            case "NICO_CarKey":
                sprite = Sprites[2];
                break;
            case "NICO_Table":
                sprite = Sprites[3];
                break;
            case "NICO_Newspaper":
                sprite = Sprites[4];
                break;
            case "NICO_HotDog":
                sprite = Sprites[5];
                break;
            case "NICO_Chips":
                sprite = Sprites[6];
                break;
            case "NICO_Lettuce":
                sprite = Sprites[7];
                break;
            case "NICO_Bar":
                sprite = Sprites[8];
                break;
            case "NICO_Money":
                sprite = Sprites[9];
                break;
            case "NICO_Tools":
                sprite = Sprites[10];
                break;
            case "NICO_Engine":
                sprite = Sprites[11];
                break;
            // SOFIA_ items use indexes 12 to 18, while the basket-full and shopping-bag sprites
            // sit later, at 26 and 27.
            case "SOFIA_KeyGreen":
                sprite = Sprites[12];
                break;
            case "SOFIA_KeyYellow":
                sprite = Sprites[13];
                break;
            case "SOFIA_KeyBlue":
                sprite = Sprites[14];
                break;
            case "SOFIA_Card":
                sprite = Sprites[15];
                break;
            case "SOFIA_Mobile":
                sprite = Sprites[16];
                break;
            case "SOFIA_Basket":
                sprite = Sprites[17];
                break;
            case "SOFIA_TeddyBear":
                sprite = Sprites[18];
                break;
            case "SOFIA_BasketFull":
                sprite = Sprites[26];
                break;
            case "SOFIA_ShoppingBag":
                sprite = Sprites[27];
                break;
            // EDU_Basket reuses SOFIA_Basket's sprite at 17; the other EDU_ items use 19 to 25 and
            // 28.
            case "EDU_Basket":
                sprite = Sprites[17];
                break;
            case "EDU_Wallet":
                sprite = Sprites[19];
                break;
            case "EDU_Snack":
                sprite = Sprites[20];
                break;
            case "EDU_Snack2":
                sprite = Sprites[21];
                break;
            case "EDU_Apple":
                sprite = Sprites[22];
                break;
            case "EDU_Cushion":
                sprite = Sprites[23];
                break;
            case "EDU_Candy":
                sprite = Sprites[24];
                break;
            case "EDU_Wrench":
                sprite = Sprites[25];
                break;
            case "EDU_ChangeCoin":
                sprite = Sprites[28];
                break;
            // QUANERIO_ items use indexes 29 to 50 in order.
            case "QUANERIO_AngryBug":
                sprite = Sprites[29];
                break;
            case "QUANERIO_HappyBug":
                sprite = Sprites[30];
                break;
            case "QUANERIO_ProudBug":
                sprite = Sprites[31];
                break;
            case "QUANERIO_ScareBug":
                sprite = Sprites[32];
                break;
            case "QUANERIO_ShyBug":
                sprite = Sprites[33];
                break;
            case "QUANERIO_LazyBug":
                sprite = Sprites[34];
                break;
            case "QUANERIO_BlueEmpty":
                sprite = Sprites[35];
                break;
            case "QUANERIO_GreenEmpty":
                sprite = Sprites[36];
                break;
            case "QUANERIO_RedEmpty":
                sprite = Sprites[37];
                break;
            case "QUANERIO_BlueFull":
                sprite = Sprites[38];
                break;
            case "QUANERIO_GreenFull":
                sprite = Sprites[39];
                break;
            case "QUANERIO_RedFull":
                sprite = Sprites[40];
                break;
            case "QUANERIO_Transport_A":
                sprite = Sprites[41];
                break;
            case "QUANERIO_Transport_B":
                sprite = Sprites[42];
                break;
            case "QUANERIO_Transport_C":
                sprite = Sprites[43];
                break;
            case "QUANERIO_Vegetable_A":
                sprite = Sprites[44];
                break;
            case "QUANERIO_Vegetable_B":
                sprite = Sprites[45];
                break;
            case "QUANERIO_Vegetable_C":
                sprite = Sprites[46];
                break;
            case "QUANERIO_Country_A":
                sprite = Sprites[47];
                break;
            case "QUANERIO_Country_B":
                sprite = Sprites[48];
                break;
            case "QUANERIO_Country_C":
                sprite = Sprites[49];
                break;
            case "QUANERIO_Book_ABC":
                sprite = Sprites[50];
                break;
            
        }
        // Writes the result back to the Image; for an unmatched name this reassigns the sprite it
        // already had.
        GetComponent<Image>().sprite = sprite;
    }
    #endregion
}
