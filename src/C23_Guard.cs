/*
 * While the object named SOFIA stays in this trigger with C23_Sofia.HasDog set, this shows
 * IconNoDog, sets isWait and calls MovePlayer.SetSpeed with an extra 0; leaving reverses all
 * three.
 */
using UnityEngine;

public class C23_Guard : MonoBehaviour
{
    public GameObject IconNoDog;

    Animator animator;

    void Awake()
    {
        animator = GetComponent<Animator>();
    }

    void OnTriggerStay2D(Collider2D other)
    {
        // Matching is by object name, so renaming SOFIA disables both handlers.
        if (other.transform.name == "SOFIA" && C23_Sofia.HasDog)
        {
            IconNoDog.SetActive(true);
            animator.SetBool("isWait", true);
            MovePlayer.SetSpeed(C23_Sofia.MAX_SPEED,0);
        }

    }

    void OnTriggerExit2D(Collider2D other)
    {
        // No HasDog check here, so exit always resets.
        if (other.transform.name == "SOFIA")
        {
            animator.SetBool("isWait", false);
            IconNoDog.SetActive(false);
            MovePlayer.SetSpeed(C23_Sofia.MAX_SPEED);
        }
        
    }

}
