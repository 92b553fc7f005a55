/*
 * Shows one of three icon objects over the player through static calls backed by a single scene
 * instance, and hides the icon again after a timer. Awake stores the instance and takes the start
 * icon as current, so Show and HideAll work only once Awake has run. Update mirrors the shown
 * icon's sprite to match the parent's x scale.
 */
using UnityEngine;
using System.Collections;

public class C31_Icons : MonoBehaviour {

	public GameObject Icon_Start;
	public GameObject Icon_Points;
	public GameObject Icon_DontKnow;

	private static C31_Icons instance;
	private static GameObject currentIcon;

	void Awake () {
		currentIcon = Icon_Start;
		instance = this;
	}

	void Update () {
		if(currentIcon.activeInHierarchy){
			// The icon's first child must carry a SpriteRenderer; a negative x scale on this
			// object's parent sets flipX.
			SpriteRenderer spr = currentIcon.transform.GetChild(0).GetComponent<SpriteRenderer>();
			spr.flipX = transform.parent.localScale.x < 0;
		}
	}

	public static void Show (C31_IconType type) {
		HideAll();
		// The one-argument form hides every icon first and then shows the chosen one for one
		// second.
		Show(type, 1f);
	}

	public static void Show (C31_IconType type, float time) {
		// A new icon takes the place of the shown one and of its hide timer.
		instance.StopAllCoroutines();
		currentIcon.SetActive(false);
		switch (type) {
		case C31_IconType.Start:
			currentIcon = instance.Icon_Start;
			break;
		case C31_IconType.Points:
			currentIcon = instance.Icon_Points;
			break;
		case C31_IconType.DontKnow:
			currentIcon = instance.Icon_DontKnow;
			break;
		case C31_IconType.OK:
			currentIcon = instance.Icon_DontKnow;
			break;
		}
		currentIcon.SetActive(true);
		// A time of zero or less leaves the icon up until another Show or HideAll.
		if(time > 0){
			instance.StartCoroutine(WaitForHide(time));
		}
	}

	/// <summary>
	/// Runs on the instance; it hides whatever currentIcon is when the wait ends, which is the icon
	/// it was started for because Show stops earlier timers.
	/// </summary>
	static IEnumerator WaitForHide (float lifetime) {
		yield return new WaitForSeconds(lifetime);
		currentIcon.SetActive(false);
	}

	/// <summary>
	/// Turns the objects off but leaves currentIcon and any running timer as they are.
	/// </summary>
	public static void HideAll () {
		instance.Icon_Start.SetActive(false);
		instance.Icon_Points.SetActive(false);
		instance.Icon_DontKnow.SetActive(false);
	}
}

/// <summary>
/// Icons of chapter 3-1; OK shows the DontKnow icon.
/// </summary>
public enum C31_IconType
{
	Start,
	Points,
	DontKnow,
	OK
}
