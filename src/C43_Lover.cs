using UnityEngine;

/// <summary>
/// Character that opens the word search when the player uses "QUANERIO_GreenFull" on it while standing
/// in its trigger.
/// </summary>
public class C43_Lover : MonoBehaviour
{
    public GameObject IconON;
    public GameObject WindowSoup;

    Animator animator;

    void Awake()
    {
        // Subscribed in Awake and removed in OnDestroy, so the handler runs for every item use
        // while this object exists and must filter on SelectedObject itself.
        InventoryItem.OnUsed += InventoryItem_OnUsed;
        animator = transform.GetChild(0).GetComponent<Animator>();
    }

    void Start()
    {
        IconON.SetActive(false);
        animator.SetBool("isWhite", false);
        animator.SetBool("isStandBy", true);
        WindowSoup.SetActive(false);
    }

    private void InventoryItem_OnUsed(string itemName)
    {
        // Only react when this character is the current target; other characters share the same
        // OnUsed event.
        if (GameManager.SelectedObject == "Lover")
        {
            IconON.SetActive(false);
            animator.SetBool("isWhite", false);
            animator.SetBool("isStandBy", true);

            // Any other item leaves the puzzle closed and shows the Points icon instead.
            if (itemName == "QUANERIO_GreenFull")
            {
                Global.Audio.PlayOneShot(AudioManager.Sounds.FX_GUI_Interaction);
                WindowSoup.SetActive(true);
            }
            else
            {
                C43_Icons.Show(C43_IconType.Points);
            }

            // Clearing the selection stops a second item use from hitting this character until the
            // player re-enters the trigger.
            GameManager.SelectedObject = string.Empty;
        }
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        // StartsWith lets any object whose name begins with "QUANERIO" highlight the character, but
        // exit below needs the exact name "QUANERIO". Once the word search is passed, entering no
        // longer selects this character.
        if (other.transform.name.StartsWith("QUANERIO") && !C43_Quanerio.HasPassedWordSoup)
        {
            Global.Audio.PlayOneShot(AudioManager.Sounds.FX_GUI_ON);
            IconON.SetActive(true);
            animator.SetBool("isWhite", true);
            animator.SetBool("isStandBy", false);
            GameManager.SelectedObject = "Lover";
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
