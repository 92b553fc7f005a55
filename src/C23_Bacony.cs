/*
 * Gives the player the teddy bear. While she stands in the trigger, the object is highlighted and
 * selected under a key built from its GameObject name. A GameScreen interaction with that key adds
 * the bear to the inventory, plays her use animation and removes the whole object.
 */
using UnityEngine;

public class C23_Bacony : MonoBehaviour
{
    public GameObject BaconyON;

    private void Awake()
    {
        GameScreen.OnInteraction += GameScreen_OnInteraction;
    }

    private void GameScreen_OnInteraction(string selectedObject)
    {
        if (selectedObject == "SOFIA_" + transform.name)
        {
            Global.Audio.PlayOneShot(AudioManager.Sounds.FX_GUI_Interaction);

            InventoryManager.AddItem("SOFIA_TeddyBear");
            C23_SofiaAnimations.Use();
            // Destroying the GameObject also runs OnDestroy, so the interaction handler goes with
            // it.
            Destroy(this.gameObject);
        }
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.transform.name == "SOFIA")
        {
            BaconyON.SetActive(true);
            Global.Audio.PlayOneShot(AudioManager.Sounds.FX_GUI_ON);
            GameManager.SelectedObject = "SOFIA_" + transform.name;
        }
    }

    void OnTriggerExit2D(Collider2D other)
    {
        if (other.transform.name == "SOFIA")
        {
            BaconyON.SetActive(false);
        }
    }

    private void OnDestroy()
    {
        GameScreen.OnInteraction -= GameScreen_OnInteraction;
    }
}
