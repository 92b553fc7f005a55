/*
 * Drives the player's Animator. An interaction while anything is selected stops movement and sets
 * isUsing. Update sets isWalking from the Left and Right flags unless movement is stopped.
 * OnUsedAnimation_End releases the stop and clears isUsing.
 */
using UnityEngine;

/// <summary>
/// C21_ sofia animations.
/// </summary>
public class C21_SofiaAnimations : MonoBehaviour
{
    /// <summary>
    /// Static so PlayUsingAnimation can be called without a reference. It holds the Animator of the
    /// most recently enabled instance and stays null until one is enabled.
    /// </summary>
    private static Animator animator;

    private void Awake()
    {
        GameScreen.OnInteraction += GameScreen_OnInteraction;
    }

    private void OnEnable()
    {
        animator = GetComponent<Animator>();
    }

    private void GameScreen_OnInteraction(string selectedObject)
    {
        if (!string.IsNullOrEmpty(GameManager.SelectedObject))
        {
            MovePlayer.IsStop = true;
            animator.SetBool("isUsing", true);
        }
    }

    void Update()
    {
        if (!MovePlayer.IsStop)
        {
            animator.SetBool("isWalking", (MovePlayer.Left || MovePlayer.Right));
        }
        else
        {
            animator.SetBool("isWalking", false);
        }
    }

    /// <summary>
    /// Public and parameterless so an animation event can call it. Until it runs, IsStop stays true
    /// and Update keeps isWalking false.
    /// </summary>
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
        GameScreen.OnInteraction -= GameScreen_OnInteraction;
    }
}
