/*
 * Keeps the inventory bar as child objects of a container found by a fixed child path, and gives
 * each chapter scene its starting items. Items are told apart only by the ItemName of their
 * InventoryItem component. Adding skips names already present, and removing destroys the whole
 * item object.
 */
using UnityEngine;

public class InventoryManager : MonoBehaviour
{
    /// <summary>
    /// Static so the static methods can reach it; the last InventoryManager to Awake sets it, and
    /// every call needs that to have happened.
    /// </summary>
    private static Transform itemContainer;

    void Awake()
    {
        // First child of the first child of the first child, so the hierarchy must keep this
        // shape.
        itemContainer = transform.GetChild(0).GetChild(0).GetChild(0);
    }

    // Start is called before the first frame update
    void Start()
    {        
        // Scenes with no case, such as Chapter02_01, get no starting items here.
        switch (Global.GetCurrentSceneType())
        {
            case SceneType.Chapter01_01:
                AddItem("NICO_CreditCard");
                AddItem("NICO_CarKey");
                AddItem("NICO_Mobile");
                break;
            case SceneType.Chapter01_02:
                AddItem("NICO_CreditCard");
                AddItem("NICO_CarKey");
                AddItem("NICO_Mobile");
                break;
            case SceneType.Chapter01_03:
                AddItem("NICO_CreditCard");
                AddItem("NICO_CarKey");
                AddItem("NICO_Mobile");
                break;
            case SceneType.Chapter02_01:
                break;
            case SceneType.Chapter02_02:
                AddItem("SOFIA_Mobile");
                AddItem("SOFIA_Card");
                break;
            case SceneType.Chapter02_03:
                AddItem("SOFIA_Mobile");
                break;
            case SceneType.Chapter03_01:
                AddItem("EDU_Wallet");
                break;
            case SceneType.Chapter03_02:
                AddItem("EDU_Wallet");
                AddItem("EDU_Snack2");
                break;
            case SceneType.Chapter03_03:
                AddItem("EDU_Wallet");
                break;
            case SceneType.Chapter04_02:
                AddItem("QUANERIO_Book_ABC");
                break;
        }
    }

    public static void AddItem(string itemName)
    {
        if (GetItem(itemName) == null)
        {
            GameObject go = Instantiate(Resources.Load("Prefabs/InventoryItem"), itemContainer) as GameObject;
            // Negative x scale mirrors the item horizontally.
            go.transform.localScale = new Vector3(-1f, 1f, 1f);
            // Searches inactive children too, so the name is set even if the InventoryItem starts
            // inactive.
            go.GetComponentInChildren<InventoryItem>(true).ItemName = itemName;
        }
    }

    public static void RemoveItem(string itemName)
    {
        var item = GetItem(itemName);

        if (item != null)
        {
            // The wrapper object (the InventoryItem's parent) is destroyed, not just the
            // component; it leaves the bar first, as Destroy waits for the frame's end.
            item.transform.parent.SetParent(null);
            Destroy(item.transform.parent.gameObject);
        }
    }

    public static InventoryItem GetItem(string itemName)
    {
        // Includes inactive items and returns the first match; names stay unique only through
        // AddItem's check.
        foreach (InventoryItem item in itemContainer.GetComponentsInChildren<InventoryItem>(true))
        {
            if (item.ItemName == itemName)
            {
                return item;
            }
        }

        return null;
    }
}
