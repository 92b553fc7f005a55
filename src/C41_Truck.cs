/*
 * The truck ends the chapter once the inventory holds all three full crates. With all three held,
 * entering its trigger highlights it and selects "QUANERIO_Truck"; otherwise the boxes hint is
 * shown. An interaction stops the player, plays the use animation and runs EndScene, which fades
 * to the next chapter.
 */
using System.Collections;
using UnityEngine;

public class C41_Truck : MonoBehaviour
{
    public GameObject TruckON;
    public GameObject BoxesIcon;
    public GameObject HandIcon;

    private void Awake()
    {
        GameScreen.OnInteraction += GameScreen_OnInteraction;
        InventoryItem.OnUsed += InventoryItem_OnUsed;
        BoxesIcon.SetActive(false);
    }

    private void GameScreen_OnInteraction(string selectedObject)
    {
        if (selectedObject == "QUANERIO_Truck")
        {
            InventoryItem blueCrate = InventoryManager.GetItem("QUANERIO_BlueFull");
            InventoryItem greenCrate = InventoryManager.GetItem("QUANERIO_GreenFull");
            InventoryItem redCrate = InventoryManager.GetItem("QUANERIO_RedFull");

            // All three crates must be found; if one colour is missing, the interaction does
            // nothing.
            if (blueCrate && greenCrate && redCrate)
            {
                Global.Audio.PlayOneShot(AudioManager.Sounds.FX_GUI_Interaction);
                C41_QuanerioAnimations.Set(C41_AnimationType.Using);
                GameScreen.Instance.UI.SetActive(false);
                TruckON.SetActive(false);
                // IsStop also stops C41_QuanerioAnimations from replacing the Using animation with
                // walking.
                MovePlayer.IsStop = true;
                MovePlayer.Block = true;
                StartCoroutine(EndScene());
            }
        }
    }

    private IEnumerator EndScene()
    {
        // There are two seconds before the engine sound and three more before the fade, five
        // seconds in all.
        yield return new WaitForSeconds(2);

        Global.Audio.PlayOneShot(AudioManager.Sounds.FX_C12_Car_Starting);

        yield return new WaitForSeconds(3);

        Fader.Out(SceneType.Chapter04_02);
        // The movement flags are static, so they are reset here once the fade has started.
        MovePlayer.IsStop = false;
        MovePlayer.Block = false;
    }

    private void InventoryItem_OnUsed(string itemName)
    {
        if (GameManager.SelectedObject == "QUANERIO_Truck")
        {
            C41_Icons.Show(C41_IconType.Points);
        }
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.transform.name == "QUANERIO")
        {
            InventoryItem blueCrate = InventoryManager.GetItem("QUANERIO_BlueFull");
            InventoryItem greenCrate = InventoryManager.GetItem("QUANERIO_GreenFull");
            InventoryItem redCrate = InventoryManager.GetItem("QUANERIO_RedFull");

            // This is the same check as in the interaction: without all three crates the truck is
            // not selected, so no interaction can reach it.
            if (blueCrate && greenCrate && redCrate)
            {
                Global.Audio.PlayOneShot(AudioManager.Sounds.FX_GUI_ON);
                GameManager.SelectedObject = "QUANERIO_Truck";
                TruckON.SetActive(true);
            }
            else
            {
                BoxesIcon.SetActive(true);
            }
        }
    }

    private void OnTriggerExit2D(Collider2D other)
    {
        if (other.transform.name == "QUANERIO")
        {
            TruckON.SetActive(false);
            BoxesIcon.SetActive(false);
        }
    }

    private void OnDestroy()
    {
        GameScreen.OnInteraction -= GameScreen_OnInteraction;
        InventoryItem.OnUsed -= InventoryItem_OnUsed;
    }
}
