/*
 * Holds the player still and hides the game UI while a camera animation plays, showing the start
 * icon for ten seconds. OnAnimationEnd gives control back, disables the camera Animator, hides the
 * icons and removes this component.
 */
using UnityEngine;

public class C32_CameraAnimation : MonoBehaviour
{
	public MovePlayer MovePlayer;
	public FollowPlayer FollowPlayer;
	public Animator CameraAnimator;

	void Awake()
	{
		// Disabled in Awake so the player can neither move nor be followed before the first frame.
		MovePlayer.enabled = false;
		FollowPlayer.enabled = false;
	}

	void Start()
	{
		GameScreen.Instance.UI.SetActive(false);
		C32_Icons.Show(C32_IconType.Start, 10f);
	}

	public void OnAnimationEnd()
	{
		MovePlayer.enabled = true;
		FollowPlayer.enabled = true;
		CameraAnimator.enabled = false;
		GameScreen.Instance.UI.SetActive(true);
		C32_Icons.HideAll();
		Destroy(this);
	}
}
