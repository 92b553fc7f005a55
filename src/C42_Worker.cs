/*
 * Each worker, told apart by Index, hands out one letter. Entering its trigger highlights it, sets
 * the word icon's WordType to Index, marks "Worker" as selected and stores Index in
 * currentWorkerIndex. When an item is used, only a worker whose currentWorkerIndex equals its
 * Index reacts: QUANERIO_BlueFull adds its letter, and any other item except the ABC book shows
 * the Points icon.
 */
using UnityEngine;

/// <summary>
/// Worker that swaps in its own letter when the player uses QUANERIO_BlueFull on it. Index decides
/// which letter.
/// </summary>
public class C42_Worker : MonoBehaviour {

    public int Index;
    public GameObject IconWord;

    Animator animator;
    /// <summary>
    /// -1 means the player is not inside this worker's trigger; AddItem's indexes start at 0, so a
    /// worker set up that way never matches -1.
    /// </summary>
    int currentWorkerIndex;

	void Awake () {
        InventoryItem.OnUsed += new ItemUsedEventHandler(InventoryItem_OnUsed);
        animator = transform.GetChild(0).GetComponent<Animator>();
        currentWorkerIndex = -1;
	}

	void Start () {
        //Hide icon
        IconWord.SetActive(false);
        animator.SetBool("isWhite", false);
        animator.SetBool("isStandBy", true);
    }

    void InventoryItem_OnUsed(string itemName) {
        if (Index == currentWorkerIndex) {
            if (itemName =="QUANERIO_Book_ABC") {
                // The book returns early, leaving the worker highlighted and the selection
                // untouched, while C42_WindowABC opens its window for the same item.
                return;
            }
            IconWord.SetActive(false);
            animator.SetBool("isWhite", false);
            animator.SetBool("isStandBy", true);

            //Reset selected item
            GameManager.SelectedObject = string.Empty;

            //Is the worker's item?
            if (itemName == "QUANERIO_BlueFull") {
                Global.Audio.PlayOneShot(AudioManager.Sounds.FX_GUI_Interaction);
                AddItem(Index);

            } else { 
                //Dont know handle with the item
                C42_Icons.Show(C42_IconType.Points);
            }
        }
    }


	void OnTriggerEnter2D (Collider2D other) {
        // Entering uses StartsWith("QUANERIO") but leaving needs the exact name "QUANERIO".
        if (other.transform.name.StartsWith("QUANERIO")) {
            Global.Audio.PlayOneShot(AudioManager.Sounds.FX_GUI_ON);
            IconWord.SetActive(true);
            animator.SetBool("isWhite", true);
            animator.SetBool("isStandBy", false);
            

            //Set current index type
            IconWord.GetComponent<Animator>().SetInteger("WordType", Index);

            GameManager.SelectedObject = "Worker";
            currentWorkerIndex = Index;
        }
    }

	void OnTriggerExit2D (Collider2D other) {
        if (other.transform.name == "QUANERIO") {
            IconWord.SetActive(false);
            animator.SetBool("isWhite", false);
            animator.SetBool("isStandBy", true);
            currentWorkerIndex = -1;
        }
    }

    /// <summary>
    /// Indexes form three groups of three: 0 to 2 Transport, 3 to 5 Vegetable, 6 to 8 Country. All
    /// three letters of a group are removed first, so the inventory holds at most one letter per
    /// group. Any other index adds nothing.
    /// </summary>
    void AddItem(int index) {
        if (index >= 0 && index <= 2) {
            InventoryManager.RemoveItem("QUANERIO_Transport_A");
            InventoryManager.RemoveItem("QUANERIO_Transport_B");
            InventoryManager.RemoveItem("QUANERIO_Transport_C");

            if (index == 0) {
                InventoryManager.AddItem("QUANERIO_Transport_A");
            } else if (index == 1) {
                InventoryManager.AddItem("QUANERIO_Transport_B");
            }else if (index == 2) { 
                InventoryManager.AddItem("QUANERIO_Transport_C");
            }
        } else if (index >= 3 && index <= 5) {
            InventoryManager.RemoveItem("QUANERIO_Vegetable_A");
            InventoryManager.RemoveItem("QUANERIO_Vegetable_B");
            InventoryManager.RemoveItem("QUANERIO_Vegetable_C");

            if (index == 3) {
                InventoryManager.AddItem("QUANERIO_Vegetable_A");
            } else if (index == 4) {
                InventoryManager.AddItem("QUANERIO_Vegetable_B");
            } else if (index == 5) {
                InventoryManager.AddItem("QUANERIO_Vegetable_C");
            }

        } else if (index >= 6 && index <= 8) {
            InventoryManager.RemoveItem("QUANERIO_Country_A");
            InventoryManager.RemoveItem("QUANERIO_Country_B");
            InventoryManager.RemoveItem("QUANERIO_Country_C");

            // In the Country group, 6 gives A, 7 gives C and 8 gives B. C42_Postman needs
            // Country_B, so the worker with Index 8 hands out that letter, just as Index 2 gives
            // Transport_C and Index 4 gives Vegetable_B.
            if (index == 6) {
                InventoryManager.AddItem("QUANERIO_Country_A");
            } else if (index == 7) {
                InventoryManager.AddItem("QUANERIO_Country_C");
            } else if (index == 8) {
                InventoryManager.AddItem("QUANERIO_Country_B");
            }
        }
    }

    void OnDestroy() {
        InventoryItem.OnUsed -= new ItemUsedEventHandler(InventoryItem_OnUsed);
    }
}
