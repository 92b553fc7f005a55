/*
 * Locks player movement, camera following and the UI at start so a camera animation can play.
 * OnAnimationEnd restores all three, then destroys the Animator and this component.
 */
using UnityEngine;

public class C13_CameraAnimation : MonoBehaviour
{
    public MovePlayer MovePlayer;
    public FollowPlayer FollowPlayer;
    public Animator CameraAnimator;

    private void Start()
    {
        GameScreen.Instance.UI.SetActive(false);
        MovePlayer.enabled = false;
        FollowPlayer.enabled = false;
    }

    public void OnAnimationEnd()
    {
        MovePlayer.enabled = true;
        FollowPlayer.enabled = true;
        GameScreen.Instance.UI.SetActive(true);
        Destroy(CameraAnimator);
        Destroy(this);
    }
}
