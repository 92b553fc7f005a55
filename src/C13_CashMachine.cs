/*
 * Lets the player withdraw money once with the credit card. Entering the trigger opens the prompt
 * and selects this machine only while C13_Nico.HasMoney is false. The card then calls
 * C13_NicoAnimations.Use, sets HasMoney and adds the money item. Any other item, or the card after
 * money was taken, shows the Points icon.
 */
using UnityEngine;

public class C13_CashMachine : MonoBehaviour
{
    private GameObject cashMachineON;

    private void Awake()
    {
        InventoryItem.OnUsed += InventoryItem_OnUsed;
        // Child 0 must be the prompt object.
        cashMachineON = transform.GetChild(0).gameObject;
    }

    private void InventoryItem_OnUsed(string itemName)
    {
        if (GameManager.SelectedObject == "NICO_" + this.name)
        {
            if (itemName == AssetsManager.NICO_CreditCard && !C13_Nico.HasMoney)
            {
                Global.Audio.PlayOneShot(AudioManager.Sounds.FX_GUI_Interaction);
                Global.Audio.PlayOneShot(AudioManager.Sounds.FX_C13_Cash);
                // The script is not destroyed; HasMoney, here and in the enter check below, blocks
                // any repeat withdrawal.
                C13_NicoAnimations.Use();
                C13_Nico.HasMoney = true;
                InventoryManager.AddItem(AssetsManager.NICO_Money);
            }
            else
            {
                C13_Icons.Show(C13_IconType.Points);
            }
            // The prompt closes for every item, success or not.
            cashMachineON.SetActive(false);
        }
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.transform.name == AssetsManager.NICO && C13_Nico.HasMoney == false)
        {
            cashMachineON.SetActive(true);
            Global.Audio.PlayOneShot(AudioManager.Sounds.FX_GUI_ON);
            GameManager.SelectedObject = "NICO_" + this.name;
        }
    }

    private void OnTriggerExit2D(Collider2D other)
    {
        if (other.transform.name == AssetsManager.NICO)
        {
            cashMachineON.SetActive(false);
        }
    }

    private void OnDestroy()
    {
        InventoryItem.OnUsed -= InventoryItem_OnUsed;
    }
}
