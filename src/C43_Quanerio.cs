/*
 * Player-side trigger handling for this scene. Every trigger entry or exit hides the hint icons.
 * The edge triggers call the two-argument MovePlayer.SetSpeed with a zero on one side, and the
 * truck shows its hint. The class also holds the two static completion flags that the characters,
 * the start area and the guards read.
 */
using UnityEngine;

public class C43_Quanerio : MonoBehaviour
{

    public static int MAX_SPEED = 4;

    public static bool HasPassedWordSoup;
    public static bool HasPassedWordOrder;

    void Awake()
    {
        // Give QUANERIO max speed
        MovePlayer.SetSpeed(MAX_SPEED);
    }

    void Start()
    {
        // Static fields outlive a single scene, so Start clears them, and every reader sees false
        // until a minigame sets its flag.
        HasPassedWordSoup = false;
        HasPassedWordOrder = false;
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        C43_Icons.HideAll();

        if (other.transform.name == "LimitLeft")
        {
            MovePlayer.SetSpeed(0, MAX_SPEED);
        }

        if (other.transform.name == "LimitRight")
        {
            MovePlayer.SetSpeed(MAX_SPEED, 0);
        }

        if (other.transform.name == "Camion")
        {
            C43_Icons.Show(C43_IconType.Truck, 5);
        }
    }

    void OnTriggerExit2D(Collider2D other)
    {
        C43_Icons.HideAll();
        // Any exit, not only leaving a limit, restores the single-argument speed and drops the
        // current selection.
        MovePlayer.SetSpeed(MAX_SPEED);
        GameManager.SelectedObject = string.Empty;
    }
}
