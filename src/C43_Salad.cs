/*
 * Entering its trigger highlights this character and writes "Salad" into the shared selection.
 * Using an inventory item while selected then resolves the selection one way or the other, and
 * leaving restores standby. Once the ordering game is passed, entering no longer selects it.
 */
using UnityEngine;

/// <summary>
/// Character that opens the letter-ordering game when "QUANERIO_RedFull" is used on it.
/// </summary>
public class C43_Salad : MonoBehaviour
{
    public GameObject IconON;
    public GameObject WindowOrder;

    Animator animator;

    void Awake()
    {
        InventoryItem.OnUsed += InventoryItem_OnUsed;
        animator = transform.GetChild(0).GetComponent<Animator>();
        // The window is hidden in Awake, before Start, so it is closed from the first frame; the
        // Lover character hides its window in Start instead.
        WindowOrder.SetActive(false);
    }

    void Start()
    {
        IconON.SetActive(false);
        animator.SetBool("isWhite", false);
        animator.SetBool("isStandBy", true);
    }

    private void InventoryItem_OnUsed(string itemName)
    {
        // Every instance hears every used item, so this guard keeps only uses made while this
        // character holds the selection.
        if (GameManager.SelectedObject == "Salad")
        {
            IconON.SetActive(false);
            animator.SetBool("isWhite", false);
            animator.SetBool("isStandBy", true);

            if (itemName == "QUANERIO_RedFull")
            {
                Global.Audio.PlayOneShot(AudioManager.Sounds.FX_GUI_Interaction);
                WindowOrder.SetActive(true);
            }
            else
            {
                // Any other item gives the points icon and closes the highlight without opening
                // the window.
                C43_Icons.Show(C43_IconType.Points);
            }

            // The selection is cleared after either outcome, so another use needs a fresh trigger
            // entry.
            GameManager.SelectedObject = string.Empty;
        }
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        // Any object whose name begins with QUANERIO selects this character, but exit below only
        // clears for the exact name "QUANERIO".
        if (other.transform.name.StartsWith("QUANERIO") && !C43_Quanerio.HasPassedWordOrder)
        {
            Global.Audio.PlayOneShot(AudioManager.Sounds.FX_GUI_ON);
            IconON.SetActive(true);
            animator.SetBool("isWhite", true);
            animator.SetBool("isStandBy", false);
            GameManager.SelectedObject = "Salad";
        }
    }

    void OnTriggerExit2D(Collider2D other)
    {
        if (other.transform.name == "QUANERIO")
        {
            IconON.SetActive(false);
            animator.SetBool("isWhite", false);
            animator.SetBool("isStandBy", true);
            GameManager.SelectedObject = string.Empty;
        }
    }

    void OnDestroy()
    {
        InventoryItem.OnUsed -= InventoryItem_OnUsed;
    }
}
