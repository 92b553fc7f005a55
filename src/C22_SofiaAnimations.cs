/*
 * Drives one of the player's Animators in this scene. An interaction starts isUsing and stops
 * movement, except in the cases listed in that handler. Using an item while something is selected
 * clears isUsing. Update sets walking, or running on the object named Animations02, from the
 * movement flags and from whether the window game is on. OnUsedAnimation_End lets the player move
 * again.
 */
using UnityEngine;

/// <summary>
/// C22_ sofia animations.
/// </summary>
public class C22_SofiaAnimations : MonoBehaviour
{
    /// <summary>
    /// Shared by all instances and replaced in OnEnable. The static PlayUsingAnimation and every
    /// instance's handlers therefore act on the Animator of whichever set was enabled last, such as
    /// the second set after C22_Sofia swaps them.
    /// </summary>
    private static Animator animator;

    private void Awake()
    {
        InventoryItem.OnUsed += InventoryItem_OnUsed;
        GameScreen.OnInteraction += GameScreen_OnInteraction;
    }

    private void OnEnable()
    {
        animator = GetComponent<Animator>();
    }

    private void InventoryItem_OnUsed(string itemName)
    {
        if (!string.IsNullOrEmpty(GameManager.SelectedObject))
        {
            animator.SetBool("isUsing", false);
        }
    }

    private void GameScreen_OnInteraction(string selectedObject)
    {
        // Particular Cases, only use Animation with "Inventory Item"
        //
        // Supermercado : No playAnimation!
        if (selectedObject == "SOFIA_Supper_Door" && !C23_Sofia.HasBasket)
        {
            return;
        }

        // TLButtons: Only use Animation With "Inventory Item"
        if (selectedObject.StartsWith("TLButton") && selectedObject != "TLButton01" && !C22_Sofia.HasDog)
        {
            return;
        }

        // Bus Stop
        if (selectedObject == "SOFIA_Bus_Stop")
        {
            // The bus stop never plays the use animation.
            return;
        }

        // IsStop stays true until OnUsedAnimation_End runs.
        MovePlayer.IsStop = true;
        animator.SetBool("isUsing", true);
    }

    void Update()
    {
        // While the window game is on, walking is always off, and only the Animations02 object
        // runs.
        if (!C22_WindowGame.IsGameON)
        {
            if (!MovePlayer.IsStop)
            {
                animator.SetBool("isWalking", (MovePlayer.Left || MovePlayer.Right));
                if (transform.name == "Animations02")
                {
                    animator.SetBool("isRunning", false);
                }
            }
            else
            {
                animator.SetBool("isWalking", false);
                if (transform.name == "Animations02")
                {
                    animator.SetBool("isRunning", false);
                }
            }
        }
        else
        {
            if (transform.name == "Animations02")
            {
                animator.SetBool("isRunning", true);
            }
            animator.SetBool("isWalking", false);
        }
    }

    public void OnUsedAnimation_End()
    {
        MovePlayer.IsStop = false;
        animator.SetBool("isUsing", false);
    }

    public static void PlayUsingAnimation()
    {
        Global.Audio.PlayOneShot(AudioManager.Sounds.FX_GUI_Interaction);
        animator.SetBool("isUsing", true);
    }

    private void OnDestroy()
    {
        InventoryItem.OnUsed -= InventoryItem_OnUsed;
        GameScreen.OnInteraction -= GameScreen_OnInteraction;
    }
}
