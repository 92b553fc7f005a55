/*
 * Runs a traffic light button that uses the C22_TrafficLights two levels up. While the light is
 * green, entering highlights the button and selects it by object name, and interacting presses the
 * light. An Index of 0 or less presses the light directly. A higher Index needs HasDog: it then
 * also raises OnTLButtonPressed, which C22_Sofia turns into an auto walk, and turns the window
 * game on. Without the dog, the White icon is shown instead.
 */
using UnityEngine;

/// <summary>
/// C22_ TL button.
/// </summary>
public class C22_TLButton : MonoBehaviour
{
    /// <summary>
    /// Static, so one subscriber hears every button; the argument is the pressing button's Index.
    /// </summary>
    public static GameIntEventHandler OnTLButtonPressed;
    public int Index = 0;

    private C22_TrafficLights trafficLights;
    public GameObject ButtonON;

    private void Awake()
    {
        GameScreen.OnInteraction += GameScreen_OnInteraction;
        InventoryItem.OnUsed += InventoryItem_OnUsed;

        this.trafficLights = transform.parent.parent.gameObject.GetComponent<C22_TrafficLights>();
    }

    // Use this for initialization
    void Start()
    {
        ButtonON.SetActive(false);
    }

    #region EVENTS

    private void GameScreen_OnInteraction(string curentObject)
    {
        if (curentObject == transform.name)
        {
            ButtonON.SetActive(false);
            if (trafficLights.IsLightGreen)
            {
                if (Index <= 0)
                {
                    trafficLights.OnButtonPressed();
                }
                else if (C22_Sofia.HasDog)
                {
                    trafficLights.OnButtonPressed();
                    OnTLButtonPressed(Index);
                    // This is set after the event, but the walk coroutine waits one frame before
                    // its loop reads IsGameON, so the flag is already on by then.
                    C22_WindowGame.IsGameON = true;
                }
                else
                {
                    C22_Icons.Show(C22_IconType.White);
                }
            }
        }
    }

    private void InventoryItem_OnUsed(string itemName)
    {
        if (GameManager.SelectedObject == transform.name)
        {
            ButtonON.SetActive(false);
            // Items used on a button are refused with the Points icon, and the selection is kept.
            C22_Icons.Show(C22_IconType.Points);
        }
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.transform.name == "SOFIA")
        {
            // A red light neither highlights nor selects, so a later interaction has nothing to
            // match.
            if (trafficLights.IsLightGreen)
            {
                ButtonON.SetActive(true);
                GameManager.SelectedObject = transform.name;
            }
        }
    }

    private void OnTriggerExit2D(Collider2D other)
    {
        if (other.transform.name == "SOFIA")
        {
            // Only the highlight is hidden here; the selection is kept.
            ButtonON.SetActive(false);
        }
    }

    private void OnDestroy()
    {
        GameScreen.OnInteraction -= GameScreen_OnInteraction;
        InventoryItem.OnUsed -= InventoryItem_OnUsed;
    }

    #endregion EVENTS
}
