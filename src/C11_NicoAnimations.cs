/*
 * Drives NICO's animator flags. Set turns on exactly one of effort, walking and using. Update
 * chooses effort or walking each frame from movement and from the puddle, stairs, ramp and
 * traffic-light states. The animator is static and assigned in OnEnable, so Set only works once
 * the component has been enabled.
 */
using UnityEngine;

public enum C11_AnimationType
{
	Effort,
	Walking,
	Using
}

public class C11_NicoAnimations : MonoBehaviour
{
	private static Animator animator;

	// =========================================================================

	private void OnEnable()
	{
		animator = GetComponent<Animator>();
	}

	public static void Set(C11_AnimationType type)
	{
		animator.SetBool("isEffort", (type == C11_AnimationType.Effort));
		animator.SetBool("isWalking", (type == C11_AnimationType.Walking));
		animator.SetBool("isUsing", (type == C11_AnimationType.Using));
	}

	private void Update()
	{
		if (MovePlayer.IsStop == true) return;

		// Effort replaces walking in three cases: in the puddle, climbing left on the stairs after
		// the table is placed, or moving right on the ramp.
		if (MovePlayer.Left == true || MovePlayer.Right == true)
		{

			// Esfuerzo mientras NICO este dentro del charco.
			if (C11_Puddle.IsInside == true)
			{
				animator.SetBool("isEffort", true);
				animator.SetBool("isWalking", false);
			}

			// Esfuerzo mientras sube las escaleras con la mesa.
			else if (MovePlayer.Left == true && C11_Stairs.IsOnStairs == true && C11_Stairs.IsTableUsed == true)
			{
				animator.SetBool("isEffort", true);
				animator.SetBool("isWalking", false);
			}

			// Esfuerzo mientras sube la cuesta con la rampa.
			else if (MovePlayer.Right == true && C11_RampPark.IsOnRamp == true)
			{
				animator.SetBool("isEffort", true);
				animator.SetBool("isWalking", false);
			}
			else
			{
				animator.SetBool("isEffort", false);
				animator.SetBool("isWalking", true);
			}
		}
		else
		{
			animator.SetBool("isWalking", false);
			animator.SetBool("isEffort", false);
		}

		// Mira el semaforo.
		if (C11_TrafficLights.IsPlayerOnRoad == true)
		{	
			// Comes after the movement branch, so on the road isEffort follows the light and
			// overrides whatever was chosen above.
			animator.SetBool("isEffort", C11_TrafficLights.IsLightGreen);
		}
	}

	public void OnUsedAnimation_End()
	{
		animator.SetBool("isUsing", false);
	}

	public void OnEffortAnimation_End()
	{
		animator.SetBool("isEffort", false);
	}
}
