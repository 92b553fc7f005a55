/*
 * Runs the shop till, opening it only after C13_ToolBox.IsDown is set. Entering its trigger then
 * selects it under "NICO_" plus its object name and shows a prompt. Money buys the tools: it is
 * swapped for the tools item, the table toolbox is hidden and this component is removed. The
 * credit card shows the error screen, and any other item shows the Points icon. Leaving the
 * trigger hides the prompt and both screens.
 */
using UnityEngine;

public class C13_BricoCashRegister : MonoBehaviour
{
    private GameObject cashON;
    private GameObject screenOk, screenError;
    public GameObject ToolBoxOnTable;

    private void Awake()
    {
        InventoryItem.OnUsed += InventoryItem_OnUsed;
        // Children are read by index, so the hierarchy must keep the prompt at 0 and the OK and
        // error screens at 2 and 3.
        cashON = transform.GetChild(0).gameObject;
        screenOk = transform.GetChild(2).gameObject;
        screenError = transform.GetChild(3).gameObject;
    }

    private void Start()
    {
        screenOk.SetActive(false);
        screenError.SetActive(false);
    }

    private void InventoryItem_OnUsed(string itemName)
    {
        if (GameManager.SelectedObject == "NICO_" + this.name)
        {
            // The prompt closes first, for every item, whether it matches or not.
            cashON.SetActive(false);
            if (itemName == AssetsManager.NICO_Money)
            {
                Global.Audio.PlayOneShot(AudioManager.Sounds.FX_GUI_Interaction);
                Global.Audio.PlayOneShot(AudioManager.Sounds.FX_GUI_Right);
                Global.Audio.PlayOneShot(AudioManager.Sounds.FX_C13_Cash);
                screenOk.SetActive(true);
                screenError.SetActive(false);
                InventoryManager.RemoveItem(itemName);
                InventoryManager.AddItem(AssetsManager.NICO_Tools);
                ToolBoxOnTable.SetActive(false);
                // Once the script is gone, trigger exits no longer run, so the OK screen stays as
                // it is.
                Destroy(this);
            }
            else if (itemName == AssetsManager.NICO_CreditCard)
            {
                Global.Audio.PlayOneShot(AudioManager.Sounds.FX_GUI_Error);
                screenOk.SetActive(false);
                screenError.SetActive(true);
            }
            else
            {
                C13_Icons.Show(C13_IconType.Points);
            }
        }
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.transform.name == AssetsManager.NICO && C13_ToolBox.IsDown)
        {
            C13_Icons.HideAll();
            cashON.SetActive(true);
            Global.Audio.PlayOneShot(AudioManager.Sounds.FX_GUI_ON);
            GameManager.SelectedObject = "NICO_" + this.name;
        }
    }

    private void OnTriggerExit2D(Collider2D other)
    {
        if (other.transform.name == AssetsManager.NICO)
        {
            cashON.SetActive(false);
            screenOk.SetActive(false);
            screenError.SetActive(false);
        }
    }

    private void OnDestroy()
    {
        InventoryItem.OnUsed -= InventoryItem_OnUsed;
    }
}
