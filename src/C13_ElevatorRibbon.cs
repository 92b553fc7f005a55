/*
 * Handles the broken elevator, whose collider stays disabled until the player uses the engine item
 * on this ribbon. That use removes the engine and starts RepairElevator. The coroutine locks
 * movement and the UI, walks Edu_Clara across, plays Nico's repair animation, then unlocks
 * everything. Finally it enables the elevator collider and destroys this whole object. Any other
 * item shows the Points icon.
 */
using System.Collections;
using UnityEngine;

public class C13_ElevatorRibbon : MonoBehaviour
{
    public GameObject RibbonON;
    public GameObject Edu_Clara;
    public GameObject NicoAnimations01;
    public GameObject NicoAnimations03;
    public Animator NicoAnimator;
    public Animator Edu_ClaraAnimator;
    public Collider2D Elevator_Collider;

    private void Awake()
    {
        InventoryItem.OnUsed += InventoryItem_OnUsed;
    }

    private void Start()
    {
        RibbonON.SetActive(false);
        Edu_Clara.SetActive(false);
        NicoAnimations01.SetActive(true);
        NicoAnimations03.SetActive(false);
        Elevator_Collider.enabled = false;
    }

    private void InventoryItem_OnUsed(string itemName)
    {
        if (GameManager.SelectedObject == "NICO_" + this.name)
        {
            RibbonON.SetActive(false);
            if (itemName == AssetsManager.NICO_Engine)
            {
                Global.Audio.PlayOneShot(AudioManager.Sounds.FX_GUI_Interaction);
                InventoryManager.RemoveItem(AssetsManager.NICO_Engine);
                StartCoroutine(RepairElevator());
            }
            else
            {
                C13_Icons.Show(C13_IconType.Points);
            }
        }
    }

    private IEnumerator RepairElevator()
    {
        GameScreen.Instance.UI.SetActive(false);
        MovePlayer.IsStop = true;
        Edu_Clara.SetActive(true);
        Edu_ClaraAnimator.SetBool("isWalking", true);
        // Edu_Clara moves -3 units per second along her x axis until her world x is 9, pauses one
        // second, then continues to 0. From x 15, the first leg takes about two seconds.
        while (Edu_Clara.transform.position.x > 9.0f)
        {
            Edu_Clara.transform.Translate(-3.0f * Time.deltaTime, 0, 0);
            yield return new WaitForEndOfFrame();
        }
        Edu_ClaraAnimator.SetBool("isWalking", false);
        yield return new WaitForSeconds(1.0f);
        Edu_ClaraAnimator.SetBool("isWalking", true);
        while (Edu_Clara.transform.position.x > 0)
        {
            Edu_Clara.transform.Translate(-3.0f * Time.deltaTime, 0, 0);
            yield return new WaitForEndOfFrame();
        }
        Edu_ClaraAnimator.SetBool("isWalking", false);
        Edu_Clara.SetActive(false);
        NicoAnimations01.SetActive(false);
        // Nico's normal animation object is swapped for the repair one during the timed part: 2 s
        // repairing, turn, 2 s more, 1 s idle, turn back, 0.1 s, about 5.1 s in all.
        NicoAnimations03.SetActive(true);
        NicoAnimator.SetBool("isRepairing", true);
        yield return new WaitForSeconds(2.0f);
        // The negative x scale mirrors the sprite; 0.98 and 0.95 are its usual scale.
        NicoAnimator.transform.localScale = new Vector3(-0.98f, 0.95f, 1);
        yield return new WaitForSeconds(2.0f);
        NicoAnimator.SetBool("isRepairing", false);
        yield return new WaitForSeconds(1.0f);
        NicoAnimator.transform.localScale = new Vector3(0.98f, 0.95f, 1);
        yield return new WaitForSeconds(0.1f);
        NicoAnimations01.SetActive(true);
        NicoAnimations03.SetActive(false);
        MovePlayer.IsStop = false;
        GameScreen.Instance.UI.SetActive(true);
        // Only from here can the player reach the elevator.
        Elevator_Collider.enabled = true;
        GameManager.SelectedObject = string.Empty;
        // Destroying the object, not just the script, removes the ribbon and its trigger;
        // OnDestroy then unsubscribes the handler.
        Destroy(this.gameObject);
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.transform.name == AssetsManager.NICO)
        {
            RibbonON.SetActive(true);
            Global.Audio.PlayOneShot(AudioManager.Sounds.FX_GUI_ON);
            GameManager.SelectedObject = "NICO_" + this.name;
        }
    }

    private void OnTriggerExit2D(Collider2D other)
    {
        if (other.transform.name == AssetsManager.NICO)
        {
            RibbonON.SetActive(false);
        }
    }

    private void OnDestroy()
    {
        InventoryItem.OnUsed -= InventoryItem_OnUsed;
    }
}
