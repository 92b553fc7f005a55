/*
 * Keeps Juan in the phone booth until the player uses the right item on it, after which a
 * coroutine walks him out and hides him and his car. Entering the booth trigger selects it in
 * GameManager.SelectedObject and shows a prompt with one of two icons, chosen by the static
 * IsUsingPhone flag. The inventory handler acts only while that selection is the booth.
 * C12_NicoCar's key event switches Juan to his scared pose. Both static event handlers are
 * attached in Awake and detached in OnDestroy.
 */
using System.Collections;
using UnityEngine;

public class C12_PhoneBooth : MonoBehaviour
{
    /// <summary>
    /// Static, so every instance shares it, and each Awake resets it to true; it picks the prompt
    /// icon and gates the exit sequence.
    /// </summary>
    public static bool IsUsingPhone;
    public GameObject PhoneBoothON;
    public GameObject Juan;
    public GameObject JuanCar;
    public GameObject DoorOpen;
    public GameObject IconDontKnow;
    public GameObject IconJuanTalking;
    public Animator animator;
    public Rigidbody2D rigidBody2D;

    private enum JuanAnimationType { Phone, Scared, Walking, Thanks }

    private void Awake()
    {
        C12_NicoCar.OnKeyUsed += C12_NicoCar_OnKeyUsed;
        InventoryItem.OnUsed += InventoryItem_OnUsed;
        IsUsingPhone = true;
        IconJuanTalking.SetActive(false);
        rigidBody2D.isKinematic = true;
        SetJuanAnimation(JuanAnimationType.Phone);
    }

    private void C12_NicoCar_OnKeyUsed()
    {
        SetJuanAnimation(JuanAnimationType.Scared);
    }

    private void InventoryItem_OnUsed(string itemName)
    {
        if (GameManager.SelectedObject == "NICO_PhoneBooth")
        {
            // The bar only starts the walk-out once IsUsingPhone is false; any other item closes
            // the prompt and shows the Points icon instead.
            if (itemName == AssetsManager.NICO_Bar)
            {
                if (!IsUsingPhone)
                {
                    StartCoroutine(GoOutPhoneBooth());
                    Global.Audio.PlayOneShot(AudioManager.Sounds.FX_GUI_Interaction);
                    InventoryManager.RemoveItem(itemName);
                    // Lets the car be entered, and also stops OnTriggerEnter2D from reopening the
                    // booth prompt.
                    C12_NicoCar.CanEnter = true;
                }
            }
            else
            {
                PhoneBoothON.SetActive(false);
                C12_Icons.Show(C12_IconType.Points);
            }
            PhoneBoothON.SetActive(false);
            // Clearing the selection makes later item uses ignored until the player enters the
            // trigger again.
            GameManager.SelectedObject = string.Empty;
        }
    }

    public IEnumerator GoOutPhoneBooth()
    {
        GameScreen.Instance.UI.SetActive(false);
        MovePlayer.IsStop = true;
        DoorOpen.SetActive(true);
        SetJuanAnimation(JuanAnimationType.Walking);
        Juan.transform.localScale = new Vector3(0.6f, 0.6f, 1.0f);
        rigidBody2D.isKinematic = false;
        // Juan moves +4 units per second along his x axis until his world x reaches -5, so a start
        // at x -9 takes about one second of frames.
        while (Juan.transform.position.x < -5.0f)
        {
            Juan.transform.Translate(4.0f * Time.deltaTime, 0, 0);
            yield return new WaitForEndOfFrame();
        }
        // Player movement and the UI stay locked for the whole walk and are restored only at the
        // end.
        SetJuanAnimation(JuanAnimationType.Phone);
        Juan.SetActive(false);
        JuanCar.SetActive(false);
        Global.Audio.PlayOneShot(AudioManager.Sounds.FX_C12_Car_Starting, 0.4f);
        MovePlayer.IsStop = false;
        GameScreen.Instance.UI.SetActive(true);
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.transform.name == AssetsManager.NICO && !C12_NicoCar.CanEnter)
        {
            PhoneBoothON.SetActive(true);
            IconJuanTalking.SetActive(IsUsingPhone);
            IconDontKnow.SetActive(!IsUsingPhone);
            Global.Audio.PlayOneShot(AudioManager.Sounds.FX_GUI_ON);
            GameManager.SelectedObject = "NICO_PhoneBooth";
        }
    }

    private void OnTriggerExit2D(Collider2D other)
    {
        if (other.transform.name == AssetsManager.NICO)
        {
            PhoneBoothON.SetActive(false);
            IconJuanTalking.SetActive(false);
            IconDontKnow.SetActive(false);
        }
    }

    /// <summary>
    /// Phone is the state with all three flags false, so setting any type also clears the other
    /// two.
    /// </summary>
    private void SetJuanAnimation(JuanAnimationType type)
    {
        animator.SetBool("isScared", type == JuanAnimationType.Scared);
        animator.SetBool("isWalking", type == JuanAnimationType.Walking);
        animator.SetBool("isThanks", type == JuanAnimationType.Thanks);
    }

    private void OnDestroy()
    {
        C12_NicoCar.OnKeyUsed -= C12_NicoCar_OnKeyUsed;
        InventoryItem.OnUsed -= InventoryItem_OnUsed;
    }
}
