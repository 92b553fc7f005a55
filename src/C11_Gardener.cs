/*
 * Drives a character that reacts to the player object named "NICO". Entering its trigger
 * highlights it and makes it the selected object. Using the newspaper on it removes the item and
 * starts it walking away, while any other item shows a points icon. Interacting with the water
 * machine makes it angry and, unless it already has the newspaper, runs a timed coroutine. The
 * static HasNewspaper flag switches Update into walking left until the object deactivates itself.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class C11_Gardener : MonoBehaviour
{
    public static bool HasNewspaper;
    public GameObject IconON;
    public GameObject IconForbidden;
    Animator animator;

    void Awake()
    {
        GameScreen.OnInteraction += GameScreen_OnInteraction;
        InventoryItem.OnUsed += InventoryItem_OnUsed;
    }
    void OnEnable()
    {
        animator = GetComponent<Animator>();
    }
    void Start()
    {
        // The flag is static, so it is reset here; otherwise a value from an earlier scene load
        // would carry over.
        HasNewspaper = false;
        IconForbidden.SetActive(false);
        IconON.SetActive(false);
        animator.SetBool("isCut", true);
    }
    void GameScreen_OnInteraction(string selectedObject)
    {
        if (selectedObject == "NICO_WaterMachine")
        {
            animator.SetBool("isCut", false);
            animator.SetBool("isAngry", true);
            if (!HasNewspaper)
            {
                StartCoroutine(AngryCoroutine());
            }
            IconON.SetActive(false);
            GameManager.SelectedObject = string.Empty;
        }
    }
    void InventoryItem_OnUsed(string itemName)
    {
        // Items count only while the trigger has made this the selected object, and clearing the
        // selection consumes that choice.
        if (GameManager.SelectedObject == "NICO_Gardener")
        {
            IconON.SetActive(false);
            GameManager.SelectedObject = string.Empty;

            if (itemName == "NICO_Newspaper")
            {
                Global.Audio.PlayOneShot(AudioManager.Sounds.FX_GUI_Interaction);
                HasNewspaper = true;
                MovePlayer.Block = true;
                InventoryManager.RemoveItem(itemName);
                animator.SetBool("isCut", false);
                animator.SetBool("isWalking", true);
            }
            else
            {
                C11_Icons.Show(C11_IconType.Points);
            }
        }
    }
    IEnumerator AngryCoroutine()
    {
        GameScreen.Instance.UI.SetActive(false);

        //flip
        Vector3 scale = transform.localScale;
        // The scale is saved before negating x, so the restore after the wait brings back the
        // original facing.
        transform.localScale = new Vector3(-scale.x, scale.y, scale.z);

        // The player is held and the forbidden icon shown for the two-second wait.
        MovePlayer.IsStop = true;
        IconForbidden.SetActive(true);
        yield return new WaitForSeconds(2f);
        MovePlayer.IsStop = false;
        IconForbidden.SetActive(false);

        //flip
        transform.localScale = new Vector3(scale.x, scale.y, scale.z);

        animator.SetBool("isCut", true);
        animator.SetBool("isAngry", false);

        GameScreen.Instance.UI.SetActive(true);
    }
    void Update()
    {
        if (HasNewspaper)
        {
            GameScreen.Instance.UI.SetActive(false);
            // Moves left at 3 units per second, so starting from x = 18 it passes x < 12 after
            // about 2 seconds.
            transform.Translate(-3f * Time.deltaTime, 0f, 0f);
            if (transform.position.x < 12f)
            {
                GameScreen.Instance.UI.SetActive(true);
                // Deactivating the object stops Update, which ends the walk.
                gameObject.SetActive(false);
            }
        }
    }
    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.transform.name == "NICO")
        {
            IconON.SetActive(true);
            Global.Audio.PlayOneShot(AudioManager.Sounds.FX_GUI_ON);
            animator.SetBool("isCut", false);
            animator.SetBool("isWhite", true);
            GameManager.SelectedObject = "NICO_Gardener";
        }
    }
    void OnTriggerExit2D(Collider2D other)
    {
        if (other.transform.name == "NICO")
        {
            IconON.SetActive(false);
            animator.SetBool("isWhite", false);
            animator.SetBool("isCut", true);
        }
    }
    void OnDestroy()
    {
        GameScreen.OnInteraction -= GameScreen_OnInteraction;
        InventoryItem.OnUsed -= InventoryItem_OnUsed;
    }
}
