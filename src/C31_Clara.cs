/*
 * Ends the scene when EDU reaches Clara: it stops him, hides the UI and plays her waiting
 * animation. After three seconds it fades out to Chapter03_02.
 */
using UnityEngine;
using System.Collections;

public class C31_Clara : MonoBehaviour
{
	private Animator animator;

	void Awake()
	{
		animator = transform.GetChild(0).GetComponent<Animator>();
	}

	void OnTriggerEnter2D(Collider2D other)
	{
		if (other.transform.name == "EDU")
		{
			StartCoroutine(EndScene());
		}
	}

	IEnumerator EndScene()
	{
		MovePlayer.IsStop = true;
		GameScreen.Instance.UI.SetActive(false);
		animator.SetBool("isWaiting", true);
		yield return new WaitForSeconds(3f);
		MovePlayer.IsStop = false;

		Fader.Out(SceneType.Chapter03_02);
	}
}
