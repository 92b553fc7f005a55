/*
 * Drives NICO's Animator from the shared movement state. NICO walks while a direction is held and
 * movement is not stopped, and a using pose can freeze movement until it is cleared.
 */
using UnityEngine;

public class C13_NicoAnimations : MonoBehaviour 
{
    #region VARIABLES

    private static Animator animator;

    #endregion

    #region UNITY ACTIONS

    private void Awake()
    {
        animator = GetComponent<Animator>();
    }

    private void OnEnable()
    {
        // Re-enabling clears any stop left by an unfinished use.
        MovePlayer.IsStop = false;
    }

    private void Update()
    {
        if (!MovePlayer.IsStop)
        {
            animator.SetBool("isWalking", MovePlayer.Left || MovePlayer.Right);
        }
        else
        {
            animator.SetBool("isWalking", false);
        }
    }

    #endregion
    
    #region PUBLIC FUNCTIONS

    public static void Use()
    {
        MovePlayer.IsStop = true;
        animator.SetBool("isUsing", true);
    }

    public void OnUsedAnimation_End()
    {
        // Undoes Use, so movement resumes and isUsing is reset. PlayUsingAnimation also depends on
        // this to reset isUsing, since it sets the flag without stopping movement.
        MovePlayer.IsStop = false;
        animator.SetBool("isUsing", false);
    }

    public static void PlayUsingAnimation()
    {
        Global.Audio.PlayOneShot(AudioManager.Sounds.FX_GUI_Interaction);

        animator.SetBool("isUsing", true);
    }

    #endregion
}
