/*
 * Plays a call animation and shows a door until retro energy is activated, then stops both. While
 * an object named "EDU" is inside the trigger before activation, ChimoON is shown; leaving the
 * trigger or using any inventory item hides it.
 */
using UnityEngine;


public class C33_ChimoBayo : MonoBehaviour
{
    public GameObject ChimoON;
    public GameObject RetroDoor;
    private Animator animator;

    private void Awake()
    {

        // Static event subscriptions last from Awake until OnDestroy, so they keep firing while
        // the component is disabled.
        InventoryItem.OnUsed += InventoryItem_OnUsed;
        C33_RetroEnergy.OnActivated += C33_RetroEnergy_OnActivated;
    }

    private void OnEnable()
    {
        // OnEnable runs before Start, so animator is ready when Start sets "isCall".
        animator = GetComponent<Animator>();
    }

    private void InventoryItem_OnUsed(string itemName)
    {
        ChimoON.SetActive(false);
    }

    void Start()
    {      
        animator.SetBool("isCall",true);
        RetroDoor.SetActive(true);
    }

    private void C33_RetroEnergy_OnActivated()
    {
        animator.SetBool("isCall", false);
        RetroDoor.SetActive(false);
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        // After activation, entering no longer shows ChimoON.
        if (other.transform.name == "EDU" && !C33_RetroEnergy.IsActivated)
        {
            ChimoON.SetActive(true);
        }
    }

    private void OnTriggerExit2D(Collider2D other)
    {
        if(other.transform.name == "EDU")
        {
            ChimoON.SetActive(false);
        }
    }

    private void OnDestroy()
    {
        C33_RetroEnergy.OnActivated -= C33_RetroEnergy_OnActivated;
        InventoryItem.OnUsed -= InventoryItem_OnUsed;
    }
}
