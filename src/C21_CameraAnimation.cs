/*
 * Plays an opening camera move. On start it hides the game UI, stops player movement and the
 * follow camera, and shows the temporary mask. OnAnimationEnd restores them, swaps in the Sofia
 * mask, and removes the animator and this component, so the setup runs once.
 */
using UnityEngine;

public class C21_CameraAnimation : MonoBehaviour 
{
    #region VARIABLES

    public MovePlayer MovePlayer;
    public FollowPlayer FollowPlayer;
    public Animator CameraAnimator;

    public GameObject Mask_Temp;
    public GameObject Mask_Sofia;

    #endregion

    #region UNITY ACTIONS

    private void Start()
    {
        GameScreen.Instance.UI.SetActive(false);

        MovePlayer.enabled = false;
        FollowPlayer.enabled = false;

        Mask_Sofia.SetActive(false);
        Mask_Temp.SetActive(true);
    }

    public void OnAnimationEnd()
    {
        MovePlayer.enabled = true;
        FollowPlayer.enabled = true;

        Mask_Sofia.SetActive(true);
        Destroy(Mask_Temp);

        GameScreen.Instance.UI.SetActive(true);
        Destroy(CameraAnimator);
        Destroy(this);
    }

    #endregion
}
