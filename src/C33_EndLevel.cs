/*
 * Ends the chapter when any collider enters the trigger after the pee flag of C33_Edu is set. It
 * hides the UI, freezes movement, sets the crying flag on the third animation set and shows a
 * plush icon. It then saves progress and fades to the chapter-end scene.
 */
using UnityEngine;
using System.Collections;

public class C33_EndLevel : MonoBehaviour 
{
	public GameObject IconPlushie;

	#region Methods
	
	private void Awake()
	{
		Fader.OnBlackScreen += Fader_OnBlackScreen;
	}

	private void OnEnable()
	{
		IconPlushie.SetActive(false);
	}

	private void Fader_OnBlackScreen()
	{
		MovePlayer.IsStop = false;
	}
	
	#endregion

	#region Events

	void OnTriggerEnter2D(Collider2D other)
	{
		if (C33_Edu.ClaraHasPee)
		{
			StartCoroutine (EndChapterAnimation ());
		}
	}

	#endregion

	#region IEnumerators
	
	private IEnumerator EndChapterAnimation()
	{
		GameScreen.Instance.UI.SetActive(false);
		Animator animator = C33_Edu.Animations03.GetComponent<Animator> ();
		MovePlayer.IsStop = true;

		yield return new WaitForSeconds (2.0f);
		animator.SetBool ("isCrying", true);

		yield return new WaitForSeconds (2.0f);
		IconPlushie.SetActive(true);
		yield return new WaitForSeconds (3.0f);

		// Only raises the saved chapter, so finishing this chapter again never lowers progress;
		// for example, a saved 5 stays 5.
		if (Global.Configuration.CurrentChapter < 4)
		{
			Global.Configuration.CurrentChapter = 4; // We set the next chapter, because we are finishing 3 and starting 4.
			Global.Configuration.Save();
		}

		WindowTips.Chapter = 3;
		Fader.Out(SceneType.Chapter_End);
		IconPlushie.SetActive(false);
		animator.SetBool ("isCrying", false);
		MovePlayer.IsStop = false;
	}

	#endregion

	private void OnDestroy()
	{
		Fader.OnBlackScreen -= Fader_OnBlackScreen;
	}
}
