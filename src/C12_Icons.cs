/*
 * Shows icons above the player through static calls on the single instance set in Awake.
 * Show(type, time) hides the tracked icon, stops pending hide timers and activates the icon for
 * the type. For a positive time it also starts a coroutine that hides the icon after that many
 * seconds. The one-argument Show hides every icon first and uses one second. Update mirrors the
 * visible icon's sprite when the parent is flipped.
 */
using UnityEngine;
using System.Collections;

public class C12_Icons : MonoBehaviour {

	public GameObject Icon_Points;
	public GameObject Icon_DontKnow;
	public GameObject Icon_HotDog;
    public GameObject Icon_Burguer;
    public GameObject Icon_Lettuce;
    public GameObject Icon_CarNotAvailable;
    public GameObject Icon_CallTow;
    public GameObject Icon_LowBattery;

	private static C12_Icons instance;
	/// <summary>
	/// Only one icon is tracked; showing another hides it and cancels its hide timer.
	/// </summary>
	private static GameObject currentIcon;

	void Awake()
	{
		// Starting with Icon_DontKnow gives Show and Update a non-null icon before the first Show.
		currentIcon = Icon_DontKnow;
		instance = this;
	}

	void Update()
	{
		if (currentIcon.activeInHierarchy)
		{
			// The sprite is on the icon's first child; a negative parent x scale sets flipX.
			SpriteRenderer render = currentIcon.transform.GetChild(0).GetComponent<SpriteRenderer>();
			render.flipX = transform.parent.localScale.x < 0;
		}
	}

	public static void Show(C12_IconType type)
	{
		HideAll();
		Show(type, 1.0f);
	}

	public static void Show(C12_IconType type, float time)
	{
		// A new icon takes the place of the shown one and of its hide timer.
		instance.StopAllCoroutines();
		currentIcon.SetActive(false);
		switch (type)
		{
			case C12_IconType.Points:
				currentIcon = instance.Icon_Points;
				break;
			case C12_IconType.DontKnow:
				currentIcon = instance.Icon_DontKnow;
				break;
			case C12_IconType.Hotdog:
				currentIcon = instance.Icon_HotDog;
				break;
            case C12_IconType.Burguer:
                currentIcon = instance.Icon_Burguer;
                break;
            case C12_IconType.Lettuce:
                currentIcon = instance.Icon_Lettuce;
                break;
            case C12_IconType.CarNotAvailable:
                currentIcon = instance.Icon_CarNotAvailable;
                break;
            case C12_IconType.CallTow:
                currentIcon = instance.Icon_CallTow;
                break;
            case C12_IconType.LowBattery:
                currentIcon = instance.Icon_LowBattery;
                break;
        }

		currentIcon.SetActive(true);
		// A time of 0 or less keeps the icon shown until another Show or HideAll.
		if (time > 0)
		{
			instance.StartCoroutine(WaitForHide(time));
		}
	}

	static IEnumerator WaitForHide(float lifetime)
	{
		yield return new WaitForSeconds(lifetime);
		// This hides whatever currentIcon is at that moment; because Show stops older timers
		// first, that is the icon this timer was started for.
		currentIcon.SetActive(false);
	}

	public static void HideAll()
	{
		// HideAll does not stop a running hide timer; when it fires it only hides the tracked icon
		// again.
		instance.Icon_Points.SetActive(false);
		instance.Icon_DontKnow.SetActive(false);
        instance.Icon_HotDog.SetActive(false);
        instance.Icon_Burguer.SetActive(false);
        instance.Icon_Lettuce.SetActive(false);
        instance.Icon_CarNotAvailable.SetActive(false);
        instance.Icon_CallTow.SetActive(false);
        instance.Icon_LowBattery.SetActive(false);
	}

}

/// <summary>
/// Icons of chapter 1-2, in the order of C12_Icons' fields.
/// </summary>
public enum C12_IconType
{
	Points,
	DontKnow,
	Hotdog,
	Burguer,
	Lettuce,
	CarNotAvailable,
	CallTow,
	LowBattery
}
