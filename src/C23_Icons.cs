/*
 * Keeps one icon visible at a time through static calls. Show switches currentIcon on the single
 * instance set in Awake and can hide it after a delay with a coroutine on that instance. Update
 * mirrors the shown icon's sprite when the parent is flipped. HideAll turns every icon off without
 * changing currentIcon. Awake must run before any Show or HideAll call, since both use instance.
 */
using UnityEngine;
using System.Collections;

public class C23_Icons : MonoBehaviour
{
    public GameObject Icon_Start;
    public GameObject Icon_Points;
	public GameObject Icon_DontKnow;
	public GameObject Icon_Exit;
	public GameObject Icon_Basket;
    public GameObject Icon_White;

    private static C23_Icons instance;
    private static GameObject currentIcon;

	private void Awake ()
    {
        currentIcon = Icon_Start;	
		instance = this;
	}

    private void Update()
    {
		if (currentIcon.activeInHierarchy)
		{
			// The sprite is on the first child. Setting flipX when the parent's x scale is
			// negative undoes the mirroring the parent would pass down.
			SpriteRenderer img = currentIcon.transform.GetChild (0).GetComponent<SpriteRenderer> ();
			img.flipX = transform.parent.localScale.x < 0;
		}
    }

	public static void Show(C23_IconType type)
    {
		HideAll();
        // The one-argument form always hides the icon after 1 s.
        Show(type, 1);
    }

    public static void Show(C23_IconType type, float time)
    {
        // A new icon takes the place of the shown one and of its hide timer.
        instance.StopAllCoroutines();
        currentIcon.SetActive(false);
        switch (type)
        {
            case C23_IconType.Start: currentIcon = instance.Icon_Start; break;
            case C23_IconType.Points: currentIcon = instance.Icon_Points; break;
			case C23_IconType.DontKnow: currentIcon = instance.Icon_DontKnow; break;
			case C23_IconType.Exit: currentIcon = instance.Icon_Exit; break;
			case C23_IconType.Basket: currentIcon = instance.Icon_Basket; break;
            case C23_IconType.White: currentIcon = instance.Icon_White; break;
        }

        currentIcon.SetActive(true);
        // A time of 0 or less leaves the icon on until another Show replaces it.
        if(time > 0) instance.StartCoroutine(WaitForHide(time));
    }

    private static IEnumerator WaitForHide(float lifetime)
    {
        yield return new WaitForSeconds(lifetime);
        currentIcon.SetActive(false);
    }

	public static void HideAll()
	{
		instance.Icon_Start.SetActive(false);
		instance.Icon_Points.SetActive(false);
		instance.Icon_DontKnow.SetActive(false);
		instance.Icon_Exit.SetActive(false);
		instance.Icon_Basket.SetActive(false);
        instance.Icon_White.SetActive(false);
    }
}

/// <summary>
/// Icons of chapter 2-3, in the order of C23_Icons' fields.
/// </summary>
public enum C23_IconType
{
    Start,
    Points,
    DontKnow,
    Exit,
    Basket,
    White
}
