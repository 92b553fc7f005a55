/*
 * Keeps one of three icon objects shown above the player through static methods that use the
 * instance stored in Awake, so nothing may call them before Awake. Show swaps the current icon and
 * starts a timer that hides it, while HideAll turns all three off. Each frame the shown icon's
 * sprite flips with the sign of the parent's x scale.
 */
using UnityEngine;
using System.Collections;

public class C32_Icons : MonoBehaviour {

	public GameObject Icon_Start;
	public GameObject Icon_Points;
	public GameObject Icon_DontKnow;

	private static C32_Icons instance;
	private static GameObject currentIcon;

	void Awake () {
		currentIcon = Icon_Start;
		instance = this;
	}

	void Update () {
		if(currentIcon.activeInHierarchy){
			SpriteRenderer spr = currentIcon.transform.GetChild(0).GetComponent<SpriteRenderer>();
			spr.flipX = transform.parent.localScale.x < 0;
		}
	}

	public static void Show (C32_IconType type) {
		HideAll();
		// Clears all icons, then shows the chosen one for one second.
		Show(type, 1f);
	}

	public static void Show (C32_IconType type, float time) {
		// A new icon takes the place of the shown one and of its hide timer.
		instance.StopAllCoroutines();
		currentIcon.SetActive(false);
		switch (type) {
		case C32_IconType.Start:
			currentIcon = instance.Icon_Start;
			break;
		case C32_IconType.Points:
			currentIcon = instance.Icon_Points;
			break;
		case C32_IconType.DontKnow:
			currentIcon = instance.Icon_DontKnow;
			break;
		}
		currentIcon.SetActive(true);
		// Zero or a negative time keeps the icon on until it is replaced or hidden;
		// C32_CameraAnimation passes ten seconds.
		if(time > 0){
			instance.StartCoroutine(WaitForHide(time));
		}
	}

	/// <summary>
	/// Hides currentIcon when the wait ends; Show stops older timers, so this is the icon the timer
	/// started with.
	/// </summary>
	static IEnumerator WaitForHide (float lifetime) {
		yield return new WaitForSeconds(lifetime);
		currentIcon.SetActive(false);
	}

	/// <summary>
	/// Leaves currentIcon and its timer in place, so a running timer still deactivates the object
	/// later.
	/// </summary>
	public static void HideAll () {
		instance.Icon_Start.SetActive(false);
		instance.Icon_Points.SetActive(false);
		instance.Icon_DontKnow.SetActive(false);
	}

}

/// <summary>
/// Icons of chapter 3-2, in the order of C32_Icons' fields.
/// </summary>
public enum C32_IconType
{
	Start,
	Points,
	DontKnow
}
