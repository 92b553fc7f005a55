/*
 * Swaps in the second guard once both minigames are passed. Update polls both flags each frame,
 * then sets the guard's isNop, enables White02 and destroys its own object, which ends the
 * polling.
 */
using UnityEngine;

public class C43_White : MonoBehaviour
{
    public GameObject White02;

    public Animator GuardAnimator;

    void Start()
    {
        White02.SetActive(false);
        GuardAnimator.SetBool("isNop", false);
        GuardAnimator.SetBool("isThanks", false);
    }

    void Update()
    {
        if (C43_Quanerio.HasPassedWordOrder && C43_Quanerio.HasPassedWordSoup)
        {
            GuardAnimator.SetBool("isNop", true);
            White02.SetActive(true);
            Destroy(this.gameObject);
        }
    }
}
