/*
 * Runs a modal bug-picking window. Enabling it hides the pause, clues and inventory controls,
 * pauses the game, clears any of the six bug items already held and resets every button sprite.
 * OnBugButtonPressed toggles bugs in bugsSelected, with at most three picked, and swaps each
 * button's sprite to match. OnFinishButtonPressed closes the window, restores the controls and
 * resumes the game, and it commits the chosen bugs to the inventory only when called with 8.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class C41_WindowBughouse : MonoBehaviour {

    /// <summary>
    /// Index 0 is the unselected look and index 1 the selected look, so at least two sprites are
    /// needed.
    /// </summary>
    public Sprite[] ButtonSprite;
    /// <summary>
    /// Ordered so that bug number n passed to OnBugButtonPressed drives buttons[n - 1].
    /// </summary>
    public Button[] buttons;


    /// <summary>
    /// Item names picked during this opening of the window; OnEnable rebuilds it, so earlier
    /// choices never carry over.
    /// </summary>
    List<string> bugsSelected;
    /// <summary>
    /// Kept equal to bugsSelected.Count by every add and remove, and it is what enforces the limit
    /// of three.
    /// </summary>
    int selectedItemsCount;

    /// <summary>
    /// OnEnable runs on every activation, so each opening of the window starts fresh.
    /// </summary>
    void OnEnable() {
        //Disable buttons and pause
        GameScreen.Instance.ButtonPause.gameObject.SetActive(false);
        GameScreen.Instance.ButtonClues.gameObject.SetActive(false);
        GameScreen.Instance.Inventory.SetActive(false);
        GameManager.Pause();

        //Reset variables
        bugsSelected = new List<string>();
        selectedItemsCount = 0;

        //Reset buttons
        InventoryManager.RemoveItem("QUANERIO_AngryBug");
        InventoryManager.RemoveItem("QUANERIO_HappyBug");
        InventoryManager.RemoveItem("QUANERIO_ProudBug");
        InventoryManager.RemoveItem("QUANERIO_ScareBug");
        InventoryManager.RemoveItem("QUANERIO_ShyBug");
        InventoryManager.RemoveItem("QUANERIO_LazyBug");

        foreach(Button b in buttons) {
            b.GetComponent<Image>().sprite = ButtonSprite[0];
        }

    }

    public void OnBugButtonPressed (int item) {

        // Every case follows one pattern: an unpicked bug is added only while fewer than three are
        // picked, and a picked bug is removed whatever the count. Example: with three picked,
        // pressing a fourth unpicked bug matches neither branch and nothing changes. Numbers
        // outside 1 to 6 are ignored.
        switch (item) {

            case 1:
                if (!bugsSelected.Contains("QUANERIO_AngryBug") && (selectedItemsCount < 3)) {
                    bugsSelected.Add("QUANERIO_AngryBug");
                    selectedItemsCount++;
                    buttons[item -1].GetComponent<Image>().sprite = ButtonSprite[1];

                }
                else if(bugsSelected.Contains("QUANERIO_AngryBug")) {
                    bugsSelected.Remove("QUANERIO_AngryBug");
                    selectedItemsCount--;
                    buttons[item - 1].GetComponent<Image>().sprite = ButtonSprite[0];
                }
            break;
            case 2:
                if (!bugsSelected.Contains("QUANERIO_HappyBug") && (selectedItemsCount < 3)) {
                    bugsSelected.Add("QUANERIO_HappyBug");
                    selectedItemsCount++;
                    buttons[item - 1].GetComponent<Image>().sprite = ButtonSprite[1];

                }
                else if (bugsSelected.Contains("QUANERIO_HappyBug")) {
                    bugsSelected.Remove("QUANERIO_HappyBug");
                    selectedItemsCount--;
                    buttons[item - 1].GetComponent<Image>().sprite = ButtonSprite[0];
                }
            break;
            case 3:
                if (!bugsSelected.Contains("QUANERIO_ProudBug") && (selectedItemsCount < 3)) {
                    bugsSelected.Add("QUANERIO_ProudBug");
                    selectedItemsCount++;
                    buttons[item - 1].GetComponent<Image>().sprite = ButtonSprite[1];

                }
                else if(bugsSelected.Contains("QUANERIO_ProudBug")) {
                    bugsSelected.Remove("QUANERIO_ProudBug");
                    selectedItemsCount--;
                    buttons[item - 1].GetComponent<Image>().sprite = ButtonSprite[0];
                }

            break;
            case 4:
                if (!bugsSelected.Contains("QUANERIO_ScareBug") && (selectedItemsCount < 3)) {
                    bugsSelected.Add("QUANERIO_ScareBug");
                    selectedItemsCount++;
                    buttons[item - 1].GetComponent<Image>().sprite = ButtonSprite[1];

                }
                else if(bugsSelected.Contains("QUANERIO_ScareBug")) {
                    bugsSelected.Remove("QUANERIO_ScareBug");
                    selectedItemsCount--;
                    buttons[item - 1].GetComponent<Image>().sprite = ButtonSprite[0];
                }

            break;
            case 5:
                if (!bugsSelected.Contains("QUANERIO_ShyBug") && (selectedItemsCount < 3)) {
                    bugsSelected.Add("QUANERIO_ShyBug");
                    selectedItemsCount++;
                    buttons[item - 1].GetComponent<Image>().sprite = ButtonSprite[1];

                }
                else if(bugsSelected.Contains("QUANERIO_ShyBug")) {
                    bugsSelected.Remove("QUANERIO_ShyBug");
                    selectedItemsCount--;
                    buttons[item - 1].GetComponent<Image>().sprite = ButtonSprite[0];
                }

            break;
            case 6:
                if (!bugsSelected.Contains("QUANERIO_LazyBug") && (selectedItemsCount < 3)) {
                    bugsSelected.Add("QUANERIO_LazyBug");
                    selectedItemsCount++;
                    buttons[item - 1].GetComponent<Image>().sprite = ButtonSprite[1];

                }
                else if (bugsSelected.Contains("QUANERIO_LazyBug")) {
                    bugsSelected.Remove("QUANERIO_LazyBug");
                    selectedItemsCount--;
                    buttons[item - 1].GetComponent<Image>().sprite = ButtonSprite[0];
                }

            break;
     }
    }

    /// <summary>
    /// Any value other than 8 closes the window without adding items, so the bugs cleared in
    /// OnEnable stay gone; the UI is restored either way.
    /// </summary>
    public void OnFinishButtonPressed(int item) {
        if (item == 8) {
            foreach (string bugName in bugsSelected) {
                InventoryManager.AddItem(bugName);
            }
        }

        //Enable buttons and resume
        Global.Audio.PlayOneShot(AudioManager.Sounds.FX_GUI_Interaction);
        GameManager.Resume();
        GameScreen.Instance.ButtonPause.gameObject.SetActive(true);
        GameScreen.Instance.ButtonClues.gameObject.SetActive(true);
        GameScreen.Instance.Inventory.SetActive(true);
        // Deactivating the window makes the next activation run OnEnable again and reset the
        // selection.
        this.gameObject.SetActive(false);
    }

}
