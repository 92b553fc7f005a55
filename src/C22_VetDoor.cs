/*
 * Lets the player use the card on the vet's door to get the dog. While the player stands in the
 * trigger, the door is highlighted and becomes the selected object. Using the card on it sets
 * C22_Sofia.HasDog and fades out, and the next black screen in scene Chapter02_02 plays a bark and
 * removes this component.
 */
using UnityEngine;
using System.Collections;

public class C22_VetDoor : MonoBehaviour
{
    public GameObject DoorON;

    void Awake ()
    {
        InventoryItem.OnUsed += InventoryItem_OnUsed;
        Fader.OnBlackScreen += Fader_OnBlackScreen;

        DoorON.SetActive(false);
    }

    private void InventoryItem_OnUsed(string itemName)
    {
        if (GameManager.SelectedObject == "SOFIA_VetDoor")
        {
            DoorON.SetActive(false);

            if (itemName == "SOFIA_Card")
            {
                // Once HasDog is true, the card does nothing more here, and the trigger no longer
                // highlights the door.
                if (!C22_Sofia.HasDog)
                {
                    C22_Sofia.HasDog = true;

                    Global.Audio.PlayOneShot(AudioManager.Sounds.FX_GUI_Interaction);
                    InventoryManager.RemoveItem("SOFIA_Card");

                    Fader.Out();
                }
            }
            else C22_Icons.Show(C22_IconType.Points);
        }
    }

    private void Fader_OnBlackScreen()
    {
        // Any black screen in this scene starts the barks, not only the fade begun above.
        if (Global.CurrentScene == SceneType.Chapter02_02) StartCoroutine(Barks());
    }

    private IEnumerator Barks()
    {
        Global.Audio.PlayOneShot(AudioManager.Sounds.FX_C22_White);
        yield return new WaitForSeconds(0.5f);
        // Only the component is destroyed, so OnDestroy drops both handlers while the door's
        // GameObject stays.
        Destroy(this);
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.transform.name == "SOFIA" && !C22_Sofia.HasDog)
        {
            Global.Audio.PlayOneShot(AudioManager.Sounds.FX_GUI_ON);
            DoorON.SetActive(true);
            GameManager.SelectedObject = "SOFIA_VetDoor";
        }
    }

    void OnTriggerExit2D(Collider2D other)
    {
        if (other.transform.name == "SOFIA")
        {
            DoorON.SetActive(false);
        }
    }

    private void OnDestroy()
    {
        InventoryItem.OnUsed -= InventoryItem_OnUsed;
        Fader.OnBlackScreen -= Fader_OnBlackScreen;
    }
}
