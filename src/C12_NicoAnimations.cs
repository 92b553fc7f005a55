/*
 * Keeps one static Animator, taken in OnEnable, so other scripts can set Nico's effort, walking
 * and using flags through Set, which turns exactly one of them on. Update ties walking to
 * MovePlayer's direction flags unless movement is stopped. The two End methods clear the one-shot
 * flags.
 */
using UnityEngine;

public class C12_NicoAnimations : MonoBehaviour 
{

    private static Animator animator;

	void OnEnable()
	{
		animator = GetComponent<Animator>();
	}

    public static void Set (C12_AnimationType type)
    {
        animator.SetBool("isEffort", type == C12_AnimationType.Effort);
        animator.SetBool("isWalking", type == C12_AnimationType.Walking);
        animator.SetBool("isUsing", type == C12_AnimationType.Using);
    }

	void Update()
	{
		if (MovePlayer.IsStop)
		{
			return;
		}
		animator.SetBool("isWalking", MovePlayer.Left || MovePlayer.Right);
	}

    public void OnUsedAnimation_End ()
    {
        animator.SetBool("isUsing", false);
    }

    public void OnEffortAnimation_End()
    {
        animator.SetBool("isEffort", false);
    }

}

/// <summary>
/// Animator states set by C12_NicoAnimations.Set.
/// </summary>
public enum C12_AnimationType
{
	Effort,
	Walking,
	Using
}
