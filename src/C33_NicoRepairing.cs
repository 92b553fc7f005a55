/*
 * Lets the player repair an elevator by using the wrench on a character while standing near him.
 * Entering the trigger highlights him and stores his key in GameManager.SelectedObject. The
 * inventory OnUsed event then checks that key; for the wrench it consumes the item and runs
 * RepairElevator, a timed sequence that removes the engine, ribbon and tools, sets HasFinished and
 * the lights flag, and disables this object. Any other item shows the points icon.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class C33_NicoRepairing : MonoBehaviour
{
    /// <summary>
    /// Static so other scripts can read it; Start sets it to false on each new load.
    /// </summary>
    public static bool HasFinished;

    public GameObject IconON;
    public GameObject Tools;
    public GameObject Engine;
    public GameObject Ribbon;
    public Animator Nico;

    private void Awake()
    {
        // Subscribed in Awake and removed in OnDestroy, since the static event would otherwise
        // keep calling a destroyed instance.
        InventoryItem.OnUsed += InventoryItem_OnUsed;
    }

    private void Start()
    {
        IconON.SetActive(false);
        Tools.SetActive(true);
        Engine.SetActive(true);
        Ribbon.SetActive(true);

        HasFinished = false;
    }

    // Comprueba si el objeto seleccionado es correcto y si es así, lo usa
    private void InventoryItem_OnUsed(string itemName)
    {
        // The key is "EDU_" plus this object's name and matches only after OnTriggerEnter2D has
        // set it.
        if (GameManager.SelectedObject == "EDU_" + this.transform.name)
        {
            if (itemName == "EDU_Wrench")
            {
                Nico.SetBool("isWhite", false);

                Global.Audio.PlayOneShot(AudioManager.Sounds.FX_GUI_Interaction);

                InventoryManager.RemoveItem("EDU_Wrench");

                StartCoroutine(RepairElevator());
            }
            else C33_Icons.Show(C33_IconType.Points);
           

            IconON.SetActive(false);
        }
    }

    // Corrutina que gestiona el arreglar el ascensor

    private IEnumerator RepairElevator()
    {
        // The sequence lasts nine seconds in steps of 3, 3, 2 and 1, with the UI hidden and the
        // player stopped throughout.
        GameScreen.Instance.UI.SetActive(false);

        MovePlayer.IsStop = true;
        // Flips the player horizontally with a negative X scale.
        GameObject.Find("EDU").transform.localScale = new Vector3(-0.57f, 0.57f, 1f);

        C33_EduAnimations.Use();

        Nico.SetBool("isRepairing", true);

        yield return new WaitForSeconds(3f);

        Nico.transform.localScale = new Vector3(-0.6f, 0.6f, 1f);
        MovePlayer.IsStop = true;

        Engine.SetActive(false);

        yield return new WaitForSeconds(3f);

        Ribbon.SetActive(false);

        yield return new WaitForSeconds(2f);

        Nico.SetBool("isRepairing", false);

        Tools.SetActive(false);

        yield return new WaitForSeconds(1f);

        // The flags are set only after the last wait, so HasFinished is true only once every prop
        // is gone.
        HasFinished = true;

        C33_Edu.HasToSwitchLightsON = true;
        MovePlayer.IsStop = false;
        GameScreen.Instance.UI.SetActive(true);
        GameManager.SelectedObject = string.Empty;
        // Disabling the object stops its triggers from highlighting it again.
        this.gameObject.SetActive(false);
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.transform.name == "EDU")
        {
            IconON.SetActive(true);
            Nico.SetBool("isWhite", true);
            Global.Audio.PlayOneShot(AudioManager.Sounds.FX_GUI_ON);

            GameManager.SelectedObject = "EDU_" + this.transform.name;
        }
    }

    private void OnTriggerExit2D(Collider2D other)
    {
        if (other.transform.name == "EDU")
        {
            IconON.SetActive(false);
            Nico.SetBool("isWhite", false);
        }
    }

    private void OnDestroy()
    {
        InventoryItem.OnUsed -= InventoryItem_OnUsed;
    }

}
