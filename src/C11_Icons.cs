/*
 * Holds five icon objects behind static calls, so any script can swap the single visible icon
 * through the one scene instance stored in Awake. Show with a time hides the icon after that many
 * seconds through a coroutine. A time of zero or less leaves the icon up until the next Show or
 * HideAll.
 */
using UnityEngine;
using System.Collections;

public enum C11_IconType
{
	Start,
	Points,
	DontKnow,
	DangerCar,
	RampPark
}

public class C11_Icons : MonoBehaviour
{
	public GameObject Icon_Start;
	public GameObject Icon_Points;
	public GameObject Icon_DontKnow;
	public GameObject Icon_DangerCar;
	public GameObject Icon_RampPark;

	private static C11_Icons instance;
	/// <summary>
	/// Only the most recently shown icon is tracked; showing another hides it and cancels its
	/// pending hide.
	/// </summary>
	private static GameObject currentIcon;

	// =========================================================================

	private void Awake()
	{
		currentIcon = Icon_Start;
		instance = this;
	}

	private void Update()
	{
		// Flips the icon's first child sprite to match the parent's facing: a parent localScale.x
		// of -1 sets flipX, and 1 clears it.
		if (currentIcon.activeInHierarchy == true)
		{
			var sprite = currentIcon.transform.GetChild(0).GetComponent<SpriteRenderer>();
			sprite.flipX = (transform.parent.localScale.x < 0f);
		}
	}

	// =========================================================================

	public static void Show(C11_IconType type)
	{
		// This form clears every icon first and then keeps the new one for one second.
		HideAll();
		Show(type, 1f);
	}

	public static void Show(C11_IconType type, float time)
	{
		// A new icon takes the place of the shown one and of its hide timer.
		instance.StopAllCoroutines();
		currentIcon.SetActive(false);
		switch (type)
		{
			case C11_IconType.Start: currentIcon = instance.Icon_Start; break;
			case C11_IconType.Points: currentIcon = instance.Icon_Points; break;
			case C11_IconType.DontKnow: currentIcon = instance.Icon_DontKnow; break;
			case C11_IconType.DangerCar: currentIcon = instance.Icon_DangerCar; break;
			case C11_IconType.RampPark: currentIcon = instance.Icon_RampPark; break;
		}

		currentIcon.SetActive(true);

		if (time > 0)
		{
			instance.StartCoroutine(WaitForHide(time));
		}
	}

	private static IEnumerator WaitForHide(float lifetime)
	{
		yield return new WaitForSeconds(lifetime);
		// Only one hide coroutine exists at a time, so currentIcon here is still the icon that
		// started it.
		currentIcon.SetActive(false);
	}

	public static void HideAll()
	{
		instance.Icon_Start.SetActive(false);
		instance.Icon_Points.SetActive(false);
		instance.Icon_DontKnow.SetActive(false);
		instance.Icon_DangerCar.SetActive(false);
		instance.Icon_RampPark.SetActive(false);
	}
}
