/*
 * Sets the animator's isOk flag when the newspaper interaction fires and clears it in
 * OnAnimationEnd, so the flag is down again before the next interaction.
 */
using UnityEngine;

public class C11_Kioskerman : MonoBehaviour
{
	private Animator animator;

	private void Awake()
	{
		GameScreen.OnInteraction += new InteractionEventHandler(GameScreen_OnInteraction);

		animator = GetComponent<Animator>();
	}

	private void GameScreen_OnInteraction(string selectedObject)
	{
		if (selectedObject == "NICO_Newspaper")
		{
			animator.SetBool("isOk", true);
		}
	}

	private void OnAnimationEnd()
	{
		animator.SetBool("isOk", false);
	}

	// =========================================================================

	private void OnDestroy()
	{
		GameScreen.OnInteraction -= new InteractionEventHandler(GameScreen_OnInteraction);
	}
}
