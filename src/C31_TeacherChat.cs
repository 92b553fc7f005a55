/*
 * Plays two looping speech-bubble cycles side by side while enabled. Each cycle shows its two
 * bubbles in turn and then pauses with both hidden.
 */
using UnityEngine;
using System.Collections;

public class C31_TeacherChat : MonoBehaviour {

	public GameObject LanguageTalk;
	public GameObject FiloTalk;
	public GameObject MathTalk;
	public GameObject GymTalk;

	void OnEnable () {
		// Both run on this component, so disabling the object stops them and enabling it again
		// starts them from the top.
		StartCoroutine(firstTalkCoroutine());
		StartCoroutine(secondTalkCoroutine());
	}

	IEnumerator firstTalkCoroutine()
	{
		while(true){
			LanguageTalk.SetActive(true);
			FiloTalk.SetActive(false);
			yield return new WaitForSeconds(1.0f);

			LanguageTalk.SetActive(false);
			FiloTalk.SetActive(true);
			yield return new WaitForSeconds(2.0f);

			LanguageTalk.SetActive(false);
			FiloTalk.SetActive(false);
			// The int overload of Random.Range excludes its upper bound, so the pause is a whole 0
			// to 4 seconds and one cycle lasts 3 to 7 seconds.
			yield return new WaitForSeconds(Random.Range(0, 5));
		}
	}

	IEnumerator secondTalkCoroutine(){
		while(true){
			MathTalk.SetActive(false);
			GymTalk.SetActive(true);
			yield return new WaitForSeconds(2.0f);

			MathTalk.SetActive(true);
			GymTalk.SetActive(false);
			yield return new WaitForSeconds(1.5f);

			MathTalk.SetActive(false);
			GymTalk.SetActive(false);
			// Same pause as the first loop; this cycle lasts 3.5 to 7.5 seconds, so the two loops
			// drift apart.
			yield return new WaitForSeconds(Random.Range(0, 5));
		}
	}
}
