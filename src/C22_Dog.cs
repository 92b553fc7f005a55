/*
 * Shows a speech bubble above the dog holding an up icon or a down icon, or hides it. Awake finds
 * the bubble as child 0 and the icons as its children 0 and 1. They are stored in static fields so
 * ShowMessage can be called from anywhere; if there are several instances, the last one to wake is
 * the one used.
 */
using UnityEngine;

/// <summary>
/// C22_ dog.
/// </summary>
public class C22_Dog : MonoBehaviour
{
    private static GameObject message;

    private static GameObject iconUp;
    private static GameObject iconDown;

    private void Awake()
    {
        message = transform.GetChild(0).gameObject;
        iconUp = message.transform.GetChild(0).gameObject;
        iconDown = message.transform.GetChild(1).gameObject;

        // The bubble starts hidden.
        ShowMessage(DogMessageType.OFF);
    }

    public static void ShowMessage(DogMessageType type)
    {
        // The bubble is turned on first, and the OFF case then turns it back off together with
        // both icons.
        message.SetActive(true);

        switch (type)
        {
            case DogMessageType.Up:
                iconUp.SetActive(true);
                iconDown.SetActive(false);
                break;

            case DogMessageType.Down:
                iconUp.SetActive(false);
                iconDown.SetActive(true);
                break;

            case DogMessageType.OFF:
                iconUp.SetActive(false);
                iconDown.SetActive(false);
                message.SetActive(false);
                break;
        }
    }
}

/// <summary>
/// Message shown in the dog's bubble.
/// </summary>
public enum DogMessageType
{
    /// <summary>
    /// OFF hides the bubble; Up and Down each show exactly one icon.
    /// </summary>
    OFF,
    Up,
    Down
}
