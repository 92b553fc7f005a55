using UnityEngine;

/// <summary>
/// Drives the player animator through static calls, so it uses the Animator of whichever object
/// enabled last.
/// </summary>
public class C42_QuanerioAnimations : MonoBehaviour {

    private static Animator animator;
    void OnEnable(){
        animator = GetComponent<Animator>();
    }
    public static void Set(C42_AnimationType type) {
        animator.SetBool("isWalking", type == C42_AnimationType.Walking);
        animator.SetBool("isUsing", type == C42_AnimationType.Using);
    }

    /// <summary>
    /// While IsStop is set, walking is not updated, so the Using animation is not overwritten
    /// mid-play.
    /// </summary>
    void Update () {
        if (MovePlayer.IsStop) {
            return;
        }

        animator.SetBool("isWalking", MovePlayer.Left || MovePlayer.Right);
	}

    /// <summary>
    /// Stops the player until OnUsedAnimation_End, which is called from the Using animation,
    /// releases it.
    /// </summary>
    public static void Use() {
        MovePlayer.IsStop = true;
        Set(C42_AnimationType.Using);
    }

    /// <summary>
    /// Method added in the Using animation to end on the right time
    /// </summary>
    public void OnUsedAnimation_End() {
        MovePlayer.IsStop = false;
        animator.SetBool("isUsing", false);
    }
}

/// <summary>
/// Animator states set by C42_QuanerioAnimations.Set.
/// </summary>
public enum C42_AnimationType
{
    Walking,
    Using
}
