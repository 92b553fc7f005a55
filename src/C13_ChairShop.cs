/*
 * Swaps the player between the normal chair and the cool chair inside a fade. An interaction hides
 * the shop prompt, calls Fader.Out and hides the UI. The black-screen handler, guarded by the
 * selected-object key, flips C13_Nico.HasCoolChair and derives every other change from that flag.
 * Using an item on the shop only shows the Points icon.
 */
using UnityEngine;

public class C13_ChairShop : MonoBehaviour
{
    private GameObject chairShopON;
    public GameObject ChairSprite;

    private void Awake()
    {
        GameScreen.OnInteraction += GameScreen_OnInteraction;
        InventoryItem.OnUsed += InventoryItem_OnUsed;
        Fader.OnBlackScreen += Fader_OnBlackScreen;
        chairShopON = transform.GetChild(0).gameObject;
    }

    private void GameScreen_OnInteraction(string selectedObject)
    {
        if (selectedObject == "NICO_" + this.name)
        {
            Global.Audio.PlayOneShot(AudioManager.Sounds.FX_GUI_Interaction);
            chairShopON.SetActive(false);
            Fader.Out();
            GameScreen.Instance.UI.SetActive(false);
        }
    }

    private void InventoryItem_OnUsed(string itemName)
    {
        if (GameManager.SelectedObject == "NICO_" + this.name)
        {
            chairShopON.SetActive(false);
            C13_Icons.Show(C13_IconType.Points);
        }
    }

    private void Fader_OnBlackScreen()
    {
        if (GameManager.SelectedObject == "NICO_" + this.name)
        {
            // A toggle, so a second visit hands the chair back. The shop sprite is hidden while
            // Nico has the chair, his Normal and CoolChair objects swap, and his speed becomes 6
            // with it and 3 without.
            C13_Nico.HasCoolChair = !C13_Nico.HasCoolChair;
            ChairSprite.SetActive(!C13_Nico.HasCoolChair);
            // The player is found by name on each toggle to reach his two sprite objects.
            C13_Nico nico = GameObject.Find(AssetsManager.NICO).GetComponent<C13_Nico>();
            nico.Normal.SetActive(!C13_Nico.HasCoolChair);
            nico.CoolChair.SetActive(C13_Nico.HasCoolChair);
            C13_Nico.MAX_SPEED = C13_Nico.HasCoolChair ? 6 : 3;
            MovePlayer.SetSpeed(C13_Nico.MAX_SPEED);
            GameScreen.Instance.UI.SetActive(true);
        }
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.transform.name == AssetsManager.NICO)
        {
            chairShopON.SetActive(true);
            Global.Audio.PlayOneShot(AudioManager.Sounds.FX_GUI_ON);
            GameManager.SelectedObject = "NICO_" + this.name;
        }
    }

    private void OnTriggerExit2D(Collider2D other)
    {
        if (other.transform.name == AssetsManager.NICO)
        {
            chairShopON.SetActive(false);
        }
    }

    private void OnDestroy()
    {
        GameScreen.OnInteraction -= GameScreen_OnInteraction;
        InventoryItem.OnUsed -= InventoryItem_OnUsed;
        Fader.OnBlackScreen -= Fader_OnBlackScreen;
    }
}
