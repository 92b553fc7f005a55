using UnityEngine;

public class C23_SofiaAnimations : MonoBehaviour
{
	/// <summary>
	/// Static so the static Use and PlayUsingAnimation can reach the animator of the enabled
	/// instance.
	/// </summary>
	private static Animator animator;

	void OnEnable()
	{
		animator = GetComponent<Animator>();
		// Re-enabling the animation object releases any stop left from a use animation.
		MovePlayer.IsStop = false;
	}

    void Update()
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

	public static void Use()
	{
		MovePlayer.IsStop = true;
		animator.SetBool("isUsing", true);
	}

	/// <summary>
	/// Play the using animation be called from other scripts.
	/// </summary>
	public static void PlayUsingAnimation()
	{
		Global.Audio.PlayOneShot(AudioManager.Sounds.FX_GUI_Interaction);

		if (animator != null)
		{
			animator.SetBool("isUsing", true);
		}
	}

	/// <summary>
	/// Called from animation event.
	/// </summary>
	public void OnUsedAnimation_End()
	{
		MovePlayer.IsStop = false;
		animator.SetBool("isUsing", false);
	}
}
