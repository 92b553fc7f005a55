/*
 * Shows hint icons for what Clara still needs when the player enters this area, based on shared
 * progress flags. Eat and play come first, pee once both are done, and the bus once all three are
 * done. Using any inventory item, or leaving the area, hides every icon.
 */
using UnityEngine;

public class C33_Start : MonoBehaviour {

    public GameObject IconEat;
    public GameObject IconPlayGames;
    public GameObject IconPee;
    public GameObject IconBus;

    private void Awake()
    {
        InventoryItem.OnUsed += InventoryItem_OnUsed;
    }

    private void InventoryItem_OnUsed(string itemName)
    {
        IconEat.SetActive(false);
        IconPlayGames.SetActive(false);
        IconPee.SetActive(false);
        IconBus.SetActive(false);
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.transform.name == "EDU")
        {
            if (!C33_Edu.ClaraHasEaten) IconEat.SetActive(true);
            // The play hint also hides once C33_RetroCar.IsClaraPlaced is true, even before Clara
            // has played.
            if (!C33_Edu.ClaraHasPlayed) IconPlayGames.SetActive(!C33_RetroCar.IsClaraPlaced);
            if (C33_Edu.ClaraHasEaten && C33_Edu.ClaraHasPlayed && !C33_Edu.ClaraHasPee) IconPee.SetActive(true);
            if (C33_Edu.ClaraHasEaten && C33_Edu.ClaraHasPlayed && C33_Edu.ClaraHasPee) IconBus.SetActive(true);
        }
    }

    private void OnTriggerExit2D(Collider2D other)
    {
        if (other.transform.name == "EDU")
        {
            IconEat.SetActive(false);
            IconPlayGames.SetActive(false);
            IconPee.SetActive(false);
            IconBus.SetActive(false);
        }
    }

    private void OnDestroy()
    {
        InventoryItem.OnUsed -= InventoryItem_OnUsed;
    }
}
