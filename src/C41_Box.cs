/*
 * A collectible crate whose colour, set by SetType, chooses both its sprite pair and the inventory
 * item it turns into. While the player stands in its trigger, the crate is highlighted and
 * selected by its own object name. An interaction then adds the matching Empty or Full item and
 * deactivates the crate. C41_Plant places and types the crate and calls Fill after the harvest,
 * which swaps the sprites so that the next pickup yields the Full item.
 */
using UnityEngine;

public class C41_Box : MonoBehaviour
{
    public BoxType BoxType;

    public GameObject BoxON;
    public GameObject BoxOFF;
    /// <summary>
    /// This array is read at indices 0 to 7, so it needs at least eight entries. Blue, green and
    /// red use 0-1, 2-3 and 4-5, with the off sprite first, and the filled pair is at 6-7.
    /// </summary>
    public Sprite[] Sprites;

    private bool isFilled;

    private void Awake()
    {
        GameScreen.OnInteraction += GameScreen_OnInteraction;
        InventoryItem.OnUsed += InventoryItem_OnUsed;
    }

    private void GameScreen_OnInteraction(string selectedObject)
    {
        if (selectedObject == transform.name)
        {
            Global.Audio.PlayOneShot(AudioManager.Sounds.FX_GUI_Interaction);

            // For example, a red crate after Fill gives "QUANERIO_RedFull", which is one of the
            // three items C41_Truck checks for.
            string boxName = string.Empty;
            switch (BoxType)
            {
                case BoxType.QUANERIO_Blue:
                    boxName = isFilled ? "QUANERIO_BlueFull" : "QUANERIO_BlueEmpty";
                    break;
                case BoxType.QUANERIO_Green:
                    boxName = isFilled ? "QUANERIO_GreenFull" : "QUANERIO_GreenEmpty";
                    break;
                case BoxType.QUANERIO_Red:
                    boxName = isFilled ? "QUANERIO_RedFull" : "QUANERIO_RedEmpty";
                    break;
            }

            InventoryManager.AddItem(boxName);
            // Deactivating the crate does not run OnDestroy, so both handlers stay subscribed
            // while it is hidden.
            gameObject.SetActive(false);
        }
    }

    private void InventoryItem_OnUsed(string itemName)
    {
        if (GameManager.SelectedObject == transform.name)
        {
            BoxON.SetActive(false);
            C41_Icons.Show(C41_IconType.Points);
            GameManager.SelectedObject = string.Empty;
        }
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.transform.name == "QUANERIO")
        {
            Global.Audio.PlayOneShot(AudioManager.Sounds.FX_GUI_ON);
            GameManager.SelectedObject = transform.name;
            BoxON.SetActive(true);
        }
    }

    private void OnTriggerExit2D(Collider2D other)
    {
        if (other.transform.name == "QUANERIO")
        {
            // Leaving clears the selection here as well as hiding the highlight.
            GameManager.SelectedObject = string.Empty;
            BoxON.SetActive(false);
        }
    }

    public void Fill()
    {
        // Fill uses the same sprite pair whatever the crate's colour.
        BoxOFF.GetComponent<SpriteRenderer>().sprite = Sprites[6];
        BoxON.GetComponent<SpriteRenderer>().sprite = Sprites[7];
        isFilled = true;
    }

    public void SetType(BoxType type)
    {
        BoxType = type;
        switch (type)
        {
            case BoxType.QUANERIO_Blue:
                BoxOFF.GetComponent<SpriteRenderer>().sprite = Sprites[0];
                BoxON.GetComponent<SpriteRenderer>().sprite = Sprites[1];
                break;
            case BoxType.QUANERIO_Green:
                BoxOFF.GetComponent<SpriteRenderer>().sprite = Sprites[2];
                BoxON.GetComponent<SpriteRenderer>().sprite = Sprites[3];
                break;
            case BoxType.QUANERIO_Red:
                BoxOFF.GetComponent<SpriteRenderer>().sprite = Sprites[4];
                BoxON.GetComponent<SpriteRenderer>().sprite = Sprites[5];
                break;
        }
    }

    private void OnDestroy()
    {
        GameScreen.OnInteraction -= GameScreen_OnInteraction;
        InventoryItem.OnUsed -= InventoryItem_OnUsed;
    }
}

/// <summary>
/// Crate colour; the item name is the member name plus "Empty" or "Full".
/// </summary>
public enum BoxType
{
    QUANERIO_Blue,
    QUANERIO_Green,
    QUANERIO_Red
}
