/*
 * While the object named NICO stays in this trigger holding the cool chair, the guard waits and
 * the player is stopped; leaving reverses both.
 */
using UnityEngine;

public class C13_Guard : MonoBehaviour {

    Animator animator;

    void Awake () {
        animator = GetComponent<Animator> ();
    }

    /// <summary>
    /// Runs each physics step during overlap, so the chair check keeps being re-evaluated.
    /// </summary>
    void OnTriggerStay2D (Collider2D other) {	
        if (other.transform.name == "NICO" && C13_Nico.HasCoolChair == true) {
            animator.SetBool ("isWait", true);
            transform.localScale = new Vector3 (0.6f, 0.6f, 1f);

            //좋은 의자를 가졌으므로 이속 0으로 만든다
            MovePlayer.SetSpeed (0f, C13_Nico.MAX_SPEED);
        }
    }

    void OnTriggerExit2D (Collider2D other) {
        // Exit skips the chair check, so speed is restored whenever NICO leaves.
        if (other.transform.name == "NICO"){
            animator.SetBool ("isWait", false);
            transform.localScale = new Vector3 (-0.6f, 0.6f, 1f);

            MovePlayer.SetSpeed (C13_Nico.MAX_SPEED);
        }
    }
}
