/*
 * Keeps the player's Animator in a static field so the static Use can freeze movement and start
 * the using animation from any script. OnUsedAnimation_End undoes both, and Update ties the
 * walking flag to MovePlayer's direction and stop state.
 */
using UnityEngine;

public class C33_EduAnimations : MonoBehaviour
{
	#region Variables

	private static Animator animator;

	#endregion

	#region Methods
	
	private void OnEnable()
	{
		animator = GetComponent<Animator>();
		MovePlayer.IsStop = false;
	}

	private void Start()
	{
		animator.SetBool("isUsing", false);
		animator.SetBool("isWalking", false);
		animator.SetBool("isCrying", false);
	}

	void Update()
	{
		if (animator.isInitialized)
		{
			if (!MovePlayer.IsStop)
			{
				animator.SetBool("isWalking", (MovePlayer.Left || MovePlayer.Right));
			}
			else
			{
				animator.SetBool("isWalking", false);
			}
		}
	}
	
	public static void Use()
	{
		MovePlayer.IsStop = true;
		animator.SetBool("isUsing", true);
	}

	public static void PlayUsingAnimation()
	{
		Global.Audio.PlayOneShot(AudioManager.Sounds.FX_GUI_Interaction);
		animator.SetBool("isUsing", true);
	}

	public void OnUsedAnimation_End()
	{
		MovePlayer.IsStop = false;
		animator.SetBool("isUsing", false);
	}
	
	#endregion
}
