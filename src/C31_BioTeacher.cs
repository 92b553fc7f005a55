/*
 * The biology teacher. She can be selected only after the children have scared Edu. Interacting
 * then sets C31_Children.IsTeacher, rearranges the children and starts a coroutine that walks her
 * left and destroys her. If HaveEduScared is not set, interacting shows the DontKnow icon instead.
 * Using an item on her shows the Points icon and clears the selection.
 */
using UnityEngine;
using System.Collections;

public class C31_BioTeacher : MonoBehaviour
{
	/// <summary>
	/// Each value except StandBy maps to one animator bool. StandBy means all bools are false.
	/// </summary>
	public enum AnimationType
	{
		StandBy = 0,
		Angry,
		Walking,
		Thanks,
		White
	}

	public GameObject BioTeacherON;
	public Animator TeacherAnimator;

	#region MonoBehaviour Methods

	void Awake()
	{
		GameScreen.OnInteraction += GameScreen_OnInteraction;
		InventoryItem.OnUsed += InventoryItem_OnUsed;
	}

	void Start()
	{
		SetTeacherAnimation(AnimationType.StandBy);
	}

	#endregion

	#region Private Methods

	private void GameScreen_OnInteraction(string selectedObject)
	{
		if (selectedObject == "EDU_BioTeacher")
		{
			// The highlight is hidden on any interaction, whether or not she can act yet.
			BioTeacherON.SetActive(false);

			if (C31_Children.HaveEduScared)
			{
				Global.Audio.PlayOneShot(AudioManager.Sounds.FX_GUI_Interaction);

				// IsTeacher must be set before TeacherTalkToKids, because that method sets the
				// teacher child's visibility from it. It also keeps the children's trigger from
				// restarting their fear routine.
				C31_Children.IsTeacher = true;
				C31_Children.TeacherTalkToKids();
				StartCoroutine(WalkingCoroutine());
			}
			else
			{
				C31_Icons.Show(C31_IconType.DontKnow);
			}
		}
	}

	/// <summary>
	/// Moves left at 5 units per second until local x is -4 or less. Starting from x = 6 that takes
	/// about 2 seconds. Destroying the object at the end runs OnDestroy, which unsubscribes both
	/// handlers.
	/// </summary>
	public IEnumerator WalkingCoroutine()
	{
		// The UI is hidden and the player stopped for the whole walk; both are restored before the
		// destroy.
		GameScreen.Instance.UI.SetActive(false);
		MovePlayer.IsStop = true;
		SetTeacherAnimation(AnimationType.Walking);
		// The negative x scale mirrors her to face left while walking.
		transform.localScale = new Vector3(-1f, 1f, 1f);

		while (transform.localPosition.x > -4f)
		{
			transform.Translate(-5f * Time.deltaTime, 0f, 0f);
			yield return new WaitForEndOfFrame();
		}

		GameScreen.Instance.UI.SetActive(true);
		MovePlayer.IsStop = false;
		Destroy(gameObject);
	}

	private void InventoryItem_OnUsed(string itemName)
	{
		if (GameManager.SelectedObject == "EDU_BioTeacher")
		{
			BioTeacherON.SetActive(false);

			C31_Icons.Show(C31_IconType.Points);
			GameManager.SelectedObject = string.Empty;
		}
	}

	private void OnTriggerEnter2D(Collider2D other)
	{
		// Before the children have scared Edu, walking up to her selects nothing.
		if (other.transform.name == "EDU" && C31_Children.HaveEduScared)
		{
			BioTeacherON.SetActive(true);
			Global.Audio.PlayOneShot(AudioManager.Sounds.FX_GUI_ON);
			
			GameManager.SelectedObject = "EDU_BioTeacher";
		}
	}

	private void OnTriggerExit2D(Collider2D other)
	{
		if (other.transform.name == "EDU")
		{
			BioTeacherON.SetActive(false);
		}
	}

	/// <summary>
	/// StandBy clears all four bools; any other type sets its own bool true and the other three
	/// false.
	/// </summary>
	private void SetTeacherAnimation(AnimationType type)
	{
		if (type == AnimationType.StandBy)
		{
			TeacherAnimator.SetBool("isAngry", false);
			TeacherAnimator.SetBool("isWalking", false);
			TeacherAnimator.SetBool("isWhite", false);
            TeacherAnimator.SetBool("isThanks", false);

        }
		else
		{
			TeacherAnimator.SetBool("isAngry", (type == AnimationType.Angry));
			TeacherAnimator.SetBool("isWalking", (type == AnimationType.Walking));
			TeacherAnimator.SetBool("isWhite", (type == AnimationType.White));
			TeacherAnimator.SetBool("isThanks", (type == AnimationType.Thanks));
		}
	}

	void OnDestroy()
	{
		GameScreen.OnInteraction -= GameScreen_OnInteraction;
		InventoryItem.OnUsed -= InventoryItem_OnUsed;
	}
	#endregion
}
