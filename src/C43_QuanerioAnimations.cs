/*
 * Drives the player's Animator through static calls. Use freezes movement and sets the using
 * state, OnUsedAnimation_End releases both, and Update copies left/right input into walking only
 * while not stopped.
 */
using UnityEngine;

public class C43_QuanerioAnimations : MonoBehaviour
{
    /// <summary>
    /// This is a shared static reference set in OnEnable, so Set and Use depend on an instance
    /// having been enabled first.
    /// </summary>
    static Animator animator;

    void OnEnable()
    {
        animator = GetComponent<Animator>();
    }

    public static void Set(C43_AnimationType type)
    {
        animator.SetBool("isWalking", type == C43_AnimationType.Walking);
        animator.SetBool("isUsing", type == C43_AnimationType.Using);
    }

    void Update()
    {
        // While stopped, walking is left untouched, so the using state set by Use is not
        // overwritten.
        if (MovePlayer.IsStop)
        {
            return;
        }

        animator.SetBool("isWalking", MovePlayer.Left || MovePlayer.Right);
    }

    public static void Use()
    {
        MovePlayer.IsStop = true;
        Set(C43_AnimationType.Using);
    }

    public void OnUsedAnimation_End()
    {
        MovePlayer.IsStop = false;
        animator.SetBool("isUsing", false);
    }
}

/// <summary>
/// Animator states set by C43_QuanerioAnimations.Set.
/// </summary>
public enum C43_AnimationType
{
    Walking,
    Using
}
