/*
 * Lets the player press the right traffic-light button. Entering the trigger while the light is
 * green highlights the button and records it as the selected object. The interaction or item-use
 * events then clear the highlight and the selection. The press itself works through GameScreen's
 * interaction event, which C11_TrafficLights also handles to switch the lights to red.
 */
using UnityEngine;

public class C11_TLButtonRight : MonoBehaviour {

	public GameObject ButtonRightON;

    private void Awake()
    {
        GameScreen.OnInteraction += GameScreen_OnInteraction;
        InventoryItem.OnUsed += InventoryItem_OnUsed;
        ButtonRightON.SetActive(false);
    }

    private void GameScreen_OnInteraction(string curentObject)
    {
        // The green check means a press during the red phase does nothing: the animation does not
        // replay and the selection stays.
        if (curentObject=="TL_ButtonRight" && C11_TrafficLights.IsLightGreen)
        {
            ButtonRightON.SetActive(false);
            Global.Audio.PlayOneShot(AudioManager.Sounds.FX_GUI_Interaction);
            C11_NicoAnimations.Set(C11_AnimationType.Using);
            GameManager.SelectedObject = string.Empty;
        }
    }

    private void InventoryItem_OnUsed(string itemName)
    {
        if (GameManager.SelectedObject == "TL_ButtonRight")
        {
            ButtonRightON.SetActive(false);
            // Any item used on the button only shows the points icon and clears the selection; no
            // item is removed here.
            C11_Icons.Show(C11_IconType.Points);
            GameManager.SelectedObject = string.Empty;
        }
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        // Only the object named NICO counts, and only while green, so walking in during red leaves
        // the button unselected and unlit.
        if (other.transform.name == "NICO" && C11_TrafficLights.IsLightGreen)
        {
            ButtonRightON.SetActive(true);
            Global.Audio.PlayOneShot(AudioManager.Sounds.FX_GUI_ON);
            GameManager.SelectedObject = "TL_ButtonRight";
        }
    }

    void OnTriggerExit2D(Collider2D other)
    {
        if (other.transform.name == "NICO")
        {
            ButtonRightON.SetActive(false);
        }
    }

    void OnDestroy()
    {
        GameScreen.OnInteraction -= GameScreen_OnInteraction;
        InventoryItem.OnUsed -= InventoryItem_OnUsed;
    }
}
