/*
 * Drives the farmer's harvest sequence after C41_Plant has hidden the player's controls.
 * MovePlayerToRight walks the parent towards the plant and ends in the pick animation,
 * OnPickAnimation_End gathers the vegetables and walks back to the OK animation, and
 * OnOKAnimation_End hands control back. The animator bools act as the states, and each step clears
 * its own flag before the next step begins.
 */
using System.Collections;
using UnityEngine;

public class C41_FarmerAnimation : MonoBehaviour
{
    private Animator animator;
    private float speed;

    public C41_Plant Plant;

    private void OnEnable()
    {
        animator = GetComponent<Animator>();
        speed = 4;
    }

    /// <summary>
    /// Sets exactly one flag to true and the other three to false, so only the chosen state is
    /// requested.
    /// </summary>
    public void Set(C41_FarmerAnimationType type)
    {
        animator.SetBool("isWalking", type == C41_FarmerAnimationType.Walking);
        animator.SetBool("isOK", type == C41_FarmerAnimationType.Ok);
        animator.SetBool("isError", type == C41_FarmerAnimationType.Error);
        animator.SetBool("isPick", type == C41_FarmerAnimationType.Pick);
    }

    public void MovePlayerToRight()
    {
        animator.SetBool("isWalking", true);
        StartCoroutine(WalkingRightCoroutine());
    }

    public IEnumerator WalkingRightCoroutine()
    {
        // Moves the parent at speed units per second until its local x reaches -0.5. Starting from
        // -3.5 at 4 units per second, the 3-unit walk takes about 0.75 seconds, and the last step
        // can pass the limit slightly.
        while (transform.parent.localPosition.x < -0.5f)
        {
            transform.parent.localPosition += new Vector3(speed * Time.deltaTime, 0, 0);
            yield return new WaitForEndOfFrame();
        }

        animator.SetBool("isWalking", false);
        animator.SetBool("isPick", true);
    }

    public void MovePlayerToLeft()
    {
        animator.SetBool("isWalking", true);
        StartCoroutine(WalkingLeftCoroutine());
    }

    private IEnumerator WalkingLeftCoroutine()
    {
        while (transform.parent.localPosition.x > -3.5f)
        {
            transform.parent.localPosition -= new Vector3(speed * Time.deltaTime, 0, 0);
            yield return new WaitForEndOfFrame();
        }

        animator.SetBool("isWalking", false);
        animator.SetBool("isOK", true);
    }

    public void OnPickAnimation_End()
    {
        animator.SetBool("isPick", false);
        // The plant fills the crate here, before the walk back that ends in the OK animation.
        Plant.GatherVegetables();

        MovePlayerToLeft();
    }

    /// <summary>
    /// Gives control back to the player that QuanerioAnimationCoroutine took away, and lets the filled
    /// crate be picked up again while the plant stops reacting.
    /// </summary>
    public void OnOKAnimation_End()
    {
        MovePlayer.Block = false;
        GameScreen.Instance.UI.SetActive(true);
        animator.SetBool("isOK", false);
        Plant.Box.GetComponent<Collider2D>().enabled = true;
        Plant.GetComponent<BoxCollider2D>().enabled = false;
    }

    public void OnErrorAnimation_End()
    {
        animator.SetBool("isError", false);
    }
}

/// <summary>
/// Animator states set by C41_FarmerAnimation.Set.
/// </summary>
public enum C41_FarmerAnimationType
{
    Walking,
    Ok,
    Error,
    Pick
}
