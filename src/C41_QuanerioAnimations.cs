/*
 * Keeps the player's animator in a static field so other scripts can set its state through Set,
 * while Update copies the movement flags into isWalking each frame.
 */
using UnityEngine;

public class C41_QuanerioAnimations : MonoBehaviour
{
    private static Animator animator;

    private void OnEnable()
    {
        animator = GetComponent<Animator>();
    }

    public static void Set(C41_AnimationType type)
    {
        animator.SetBool("isWalking", type == C41_AnimationType.Walking);
        animator.SetBool("isUsing", type == C41_AnimationType.Using);
    }

    // Update is called once per frame
    void Update()
    {
        // C41_Truck sets IsStop after requesting Using, so this early return keeps Update from
        // overwriting isWalking.
        if (MovePlayer.IsStop)
        {
            return;
        }

        animator.SetBool("isWalking", MovePlayer.Left || MovePlayer.Right);
    }

    public void OnUsedAnimation_End()
    {
        animator.SetBool("isUsing", false);
    }
}

/// <summary>
/// Animator states set by C41_QuanerioAnimations.Set.
/// </summary>
public enum C41_AnimationType
{
    Walking,
    Using
}
