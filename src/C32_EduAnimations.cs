/*
 * Drives the player's Animator from MovePlayer. Walking follows the Left and Right inputs unless
 * the player is stopped. Use stops movement and starts the using animation, and
 * OnUsedAnimation_End releases both. PlayUsingAnimation sets the using flag with a sound but
 * leaves movement free.
 */
using UnityEngine;

public class C32_EduAnimations : MonoBehaviour {

	/// <summary>
	/// Static so the static methods reach the Animator set by the last OnEnable.
	/// </summary>
	private static Animator animator;

	private void OnEnable(){
		animator = GetComponent<Animator>();
		MovePlayer.IsStop = false;
	}

	void Update () {
		if(!MovePlayer.IsStop)
			animator.SetBool("isWalking", MovePlayer.Left || MovePlayer.Right);
		else
			animator.SetBool("isWalking", false);
	}

	public static void Use () {
		MovePlayer.IsStop = true;
		animator.SetBool("isUsing", true);
	}

	public static void PlayUsingAnimation () {
		Global.Audio.PlayOneShot(AudioManager.Sounds.FX_GUI_Interaction);
		animator.SetBool("isUsing", true);
	}

	public void OnUsedAnimation_End () {
		MovePlayer.IsStop = false;
		animator.SetBool("isUsing", false);
	}

}
