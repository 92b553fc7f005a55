/*
 * Drives the postman that ends the chapter once the player brings the right three letters. When
 * QUANERIO enters its trigger, GameManager.SelectedObject becomes "Postman"; a plain click then
 * only shows the Points icon, while using QUANERIO_BlueFull or any letter item shows the three
 * letter icons and runs CheckItems. CheckItems looks for Transport_C, Vegetable_B and Country_B in
 * the inventory. With all three it plays the success animation and starts ChapterEnd; otherwise it
 * plays the error animation.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

public class C42_Postman : MonoBehaviour {

    /// <summary>
    /// Fetched from the first child in OnEnable; the trigger handlers and CheckItems set its bools,
    /// so they depend on OnEnable having run.
    /// </summary>
    Animator animator;

    public GameObject IconON;
    public GameObject Icon_Transport;
    public GameObject Icon_Vegetable;
    public GameObject Icon_Country;
    public Animator ShipMachineAnimator;

	void Awake () {

        // These events are static, so the matching removals in OnDestroy are what stop a destroyed
        // postman from still receiving calls.
        InventoryItem.OnUsed += new ItemUsedEventHandler(InventoryItem_OnUsed);
        GameScreen.OnInteraction += new InteractionEventHandler(GameScreen_OnInteraction);

        //Hide icons
        IconON.SetActive(false);
        Icon_Transport.SetActive(false);
        Icon_Vegetable.SetActive(false);
        Icon_Country.SetActive(false);

    }

    /// <summary>
    /// The four bools form one state: each place that sets them leaves exactly one true (standby,
    /// white highlight, ok or error).
    /// </summary>
    void OnEnable() {
        animator = transform.GetChild(0).GetComponent<Animator>();
        animator.SetBool("isStandBy", true);
        animator.SetBool("isWhite", false);
        animator.SetBool("isOk", false);
        animator.SetBool("isError", false);
    }

    void GameScreen_OnInteraction(string selectedObject) {
        // Checks the shared selection instead of the selectedObject argument, so any interaction
        // while the postman is selected counts.
        if(GameManager.SelectedObject == "Postman"){
            //Click over
            Global.Audio.PlayOneShot(AudioManager.Sounds.FX_GUI_Interaction);
            IconON.SetActive(false);
            C42_Icons.Show(C42_IconType.Points);

            //Reset current object
            GameManager.SelectedObject = string.Empty;
        }
    }

    void InventoryItem_OnUsed(string itemName) {
        if (GameManager.SelectedObject == "Postman") {
            // The substring tests accept every letter variant, for example QUANERIO_Country_A, so
            // a wrong letter still reaches CheckItems and gets the error animation.
            bool isLetter = itemName.Contains("Trans") || itemName.Contains("Country") || itemName.Contains("Veget");
            if (itemName == "QUANERIO_BlueFull" || isLetter) { 
                //Success
                IconON.SetActive(false);
                //Play use animation
                C42_QuanerioAnimations.Use();
                //Show letters icons
                Icon_Transport.SetActive(true);
                Icon_Vegetable.SetActive(true);
                Icon_Country.SetActive(true);

                // The selection is cleared only on this path; using an unrelated item leaves
                // "Postman" selected.
                CheckItems();

                //Reset current object
                GameManager.SelectedObject = string.Empty;
            }
        }
    }

	void OnTriggerEnter2D (Collider2D other) {
        if (other.transform.name == "QUANERIO") {
            //Sound
            Global.Audio.PlayOneShot(AudioManager.Sounds.FX_GUI_ON);

            //Show icon
            IconON.SetActive(true);

            //Animator
            animator.SetBool("isStandBy", false);
            animator.SetBool("isWhite", true);
            animator.SetBool("isOk", false);
            animator.SetBool("isError", false);

            //Current object selected
            GameManager.SelectedObject = "Postman";
        }
    }

	void OnTriggerExit2D (Collider2D other) {

        if (other.transform.name == "QUANERIO") {
            //Hide icon
            IconON.SetActive(false);

            //Hide letters icons
            Icon_Transport.SetActive(false);
            Icon_Vegetable.SetActive(false);
            Icon_Country.SetActive(false);

            //Animator
            animator.SetBool("isStandBy", true);
            animator.SetBool("isWhite", false);
            animator.SetBool("isOk", false);
            animator.SetBool("isError", false);
        }
    }

    /// <summary>
    /// CheckItem in order to end chapter if the item is right
    /// </summary>
    void CheckItems() {
        //Check inventory items
        bool isTransport = InventoryManager.GetItem("QUANERIO_Transport_C") != null;
        bool isVegetable = InventoryManager.GetItem("QUANERIO_Vegetable_B") != null;
        bool isCountry = InventoryManager.GetItem("QUANERIO_Country_B") != null;

        //Show or hide icons
        Icon_Transport.transform.GetChild(1).gameObject.SetActive(!isTransport);
        Icon_Vegetable.transform.GetChild(1).gameObject.SetActive(!isVegetable);
        Icon_Country.transform.GetChild(1).gameObject.SetActive(!isCountry);
        
        IconON.SetActive(false);

        if (isTransport && isVegetable && isCountry){
            //Succes animation
            animator.SetBool("isStandBy", false);
            animator.SetBool("isWhite", false);
            animator.SetBool("isOk", true);
            animator.SetBool("isError", false);
            // Runs as a coroutine so the waits spread the ending over about 6.5 seconds: 0.5 + 0.5
            // + 0.5 between the sounds, 2 before the ship machine, then 3 before the fade.
            StartCoroutine(ChapterEnd());
            
        }else { 
            //Error animation
            animator.SetBool("isStandBy", false);
            animator.SetBool("isWhite", false);
            animator.SetBool("isOk", false);
            animator.SetBool("isError", true);
            Global.Audio.PlayOneShot(AudioManager.Sounds.FX_GUI_Error);
        }
    }


    IEnumerator ChapterEnd(){
        // The game UI is hidden and the player stopped first, so nothing else can be selected or
        // used during the ending.
        GameScreen.Instance.UI.SetActive(false);
        MovePlayer.IsStop = true;
        Global.Audio.PlayOneShot(AudioManager.Sounds.FX_GUI_Right);
        yield return new WaitForSeconds(.5f);
        Global.Audio.PlayOneShot(AudioManager.Sounds.FX_GUI_Right);
        yield return new WaitForSeconds(.5f);
        Global.Audio.PlayOneShot(AudioManager.Sounds.FX_GUI_Right);
        yield return new WaitForSeconds(.5f);

        //Reset icons
        Icon_Transport.SetActive(false);
        Icon_Vegetable.SetActive(false);
        Icon_Country.SetActive(false);

        //Remove items
        InventoryManager.RemoveItem("QUANERIO_Transport_C");
        InventoryManager.RemoveItem("QUANERIO_Vegetable_B");
        InventoryManager.RemoveItem("QUANERIO_Country_B");
        InventoryManager.RemoveItem("QUANERIO_BlueFull");

        yield return new WaitForSeconds(2f);
        ShipMachineAnimator.SetBool("isOk",true);

        yield return new WaitForSeconds(3f);

        Fader.Out(SceneType.Chapter04_03);
    }
    void OnDestroy(){
        InventoryItem.OnUsed -= new ItemUsedEventHandler(InventoryItem_OnUsed);
        GameScreen.OnInteraction -= new InteractionEventHandler(GameScreen_OnInteraction);
    }

}
