/*
 * Runs the dog's up/down quiz. Each press reported by C22_TLButton starts QuestionManager, which
 * for index 1 to 4 sets the people range and the player speed, then launches two to six Question
 * coroutines at fixed intervals. Each Question picks a direction and shows it through C22_Dog and
 * the two buttons. After 1.5 s it compares the direction with the answer stored by
 * OnButtonPressed, and a miss slows the player for 1.5 s.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class C22_WindowGame : MonoBehaviour
{
	/// <summary>
	/// Written from C22_TrafficLights when the light turns green, and cleared when this window goes.
	/// </summary>
	public static bool IsGameON;
	/// <summary>
	/// Last answer from OnButtonPressed. 0 means none, which never matches correctButton.
	/// </summary>
	private int pressedButton;
	/// <summary>
	/// 1 for Up, 2 for Down. It is shared by all running Question coroutines, so a question started
	/// while another is still waiting replaces that one's value.
	/// </summary>
	private int correctButton;

	public Button ButtonUp, ButtonDown;

	private void Awake()
	{
		C22_TLButton.OnTLButtonPressed += C22_TLButton_OnPressed;
		this.ShowButtons(false);
	}
		
	public void C22_TLButton_OnPressed(int index)
	{
		StartCoroutine(QuestionManager(index));
	}

	public IEnumerator QuestionManager(int index)
	{
		// Timings are counted from the press. Index 1 asks at 2 and 4 s; index 2 at 1, 2.5, 4 and
		// 5.5 s; index 3 every 2 s from 2 to 10 s; index 4 every 2 s from 2 to 12 s. Any other
		// index does nothing.
		switch(index)
		{
			case 1:
				C22_PeopleGenerator.ChangeRange(0.4f);
				MovePlayer.SetSpeed(0, 2.8f);

				yield return new WaitForSeconds(2);
				StartCoroutine(Question());

				yield return new WaitForSeconds(2);
				StartCoroutine(Question());

                yield return new WaitForSeconds(2);
                break;

			case 2:
				C22_PeopleGenerator.ChangeRange(0.2f);
				MovePlayer.SetSpeed(0, 3.3f);

				yield return new WaitForSeconds(1);
				StartCoroutine(Question());

				yield return new WaitForSeconds(1.5f);
				StartCoroutine(Question());

				yield return new WaitForSeconds(1.5f);
				StartCoroutine(Question());

				yield return new WaitForSeconds(1.5f);
				StartCoroutine(Question());
				break;

			case 3:
				C22_PeopleGenerator.ChangeRange(0.3f);
				MovePlayer.SetSpeed(0, 1.8f);

				yield return new WaitForSeconds(2);
				StartCoroutine(Question());

				yield return new WaitForSeconds(2);
				StartCoroutine(Question());

				yield return new WaitForSeconds(2);
				StartCoroutine(Question());

				yield return new WaitForSeconds(2);
				StartCoroutine(Question());

				yield return new WaitForSeconds(2);
				StartCoroutine(Question());
				break;

			case 4:
				C22_PeopleGenerator.ChangeRange(0.2f);
				MovePlayer.SetSpeed(0, 1.8f);

				yield return new WaitForSeconds(2);
				StartCoroutine(Question());

				yield return new WaitForSeconds(2);
				StartCoroutine(Question());

				yield return new WaitForSeconds(2);
				StartCoroutine(Question());

				yield return new WaitForSeconds(2);
				StartCoroutine(Question());

				yield return new WaitForSeconds(2);
				StartCoroutine(Question());

				yield return new WaitForSeconds(2);
				StartCoroutine(Question());
				break;
		}
	}

	private IEnumerator Question()
	{
		// Integer Random.Range excludes 3, so this is 1 or 2.
		correctButton = Random.Range(1, 3);
		C22_Dog.ShowMessage(correctButton == 1 ? DogMessageType.Up : DogMessageType.Down);
		this.ShowButtons(true);

		yield return new WaitForSeconds(1.5f);

		// With no press during the 1.5 s, pressedButton is still 0 and counts as a miss, for
		// example correctButton 2 against 0.
		if (correctButton != pressedButton)
		{
			// Reset before the penalty wait, so the next question's answer is kept.
			pressedButton = 0;
			MovePlayer.SetSpeed(0.5f);
			MovePlayer.Right = false;

			Global.Audio.PlayOneShot(AudioManager.Sounds.FX_GUI_Error);
			C22_Dog.ShowMessage(DogMessageType.OFF);
			this.ShowButtons(false);

			yield return new WaitForSeconds(1.5f);

			MovePlayer.SetSpeed(2);
			MovePlayer.Right = true;
		}
		else
		{
			Global.Audio.PlayOneShot(AudioManager.Sounds.FX_GUI_Right);

			pressedButton = 0;
			C22_Dog.ShowMessage(DogMessageType.OFF);
		}
	}

	public void OnButtonPressed(int index)
	{
		// For a press to match, the index must use the same numbering as correctButton: 1 for Up,
		// 2 for Down.
		pressedButton = index;
		this.ShowButtons(false);
	}

	public void ShowButtons(bool show)
	{
		this.ButtonUp.gameObject.SetActive(show);
		this.ButtonDown.gameObject.SetActive(show);
	}

	private void OnDestroy()
	{
		C22_TLButton.OnTLButtonPressed -= C22_TLButton_OnPressed;
		// A quiz left unfinished does not hold the arrows in the next scene.
		IsGameON = false;
	}
}
