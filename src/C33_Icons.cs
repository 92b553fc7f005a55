/*
 * Shows one feedback icon at a time above the player, through static methods backed by the last
 * instance to run Awake. Show(type) hides every icon and shows the chosen one for one second.
 * Show(type, time) stops the pending hide timer, swaps the current icon and hides it after time
 * seconds. Update mirrors the visible icon's sprite to match the parent's facing.
 */
using UnityEngine;

public class C33_Icons : MonoBehaviour 
{
    #region Variables

	public GameObject Icon_Start;
	public GameObject Icon_Points;
	public GameObject Icon_DontKnow;
	public GameObject Icon_Frikiboys;
	public GameObject Icon_NoLight;

    private static C33_Icons instance;
    private static GameObject currentIcon;

    #endregion

    #region Methods

    private void Awake()
    {
		currentIcon = Icon_Start;
        instance = this;
    }

	private void Update()
	{
		if (currentIcon.activeInHierarchy)
		{
			// Each icon needs a SpriteRenderer on child 0; a negative parent x scale flips it.
			SpriteRenderer sr = currentIcon.transform.GetChild(0).GetComponent<SpriteRenderer>();
			sr.flipX = transform.parent.localScale.x < 0;
		}
	}

    public static void Show(C33_IconType type)
    {
        HideAll();
        Show(type, 1);
    }

    public static void Show(C33_IconType type, float time)
    {
        // A new icon takes the place of the shown one and of its hide timer.
        instance.StopAllCoroutines();
        currentIcon.SetActive(false);
        switch (type)
        {
			case C33_IconType.Start:
				currentIcon = instance.Icon_Start;
				break;
			
            case C33_IconType.Points:
				currentIcon = instance.Icon_Points;
                break;

            case C33_IconType.DontKnow:
				currentIcon = instance.Icon_DontKnow;
                break;

			case C33_IconType.Frikiboys:
				currentIcon = instance.Icon_Frikiboys;
				break;

			case C33_IconType.NoLight:
				currentIcon = instance.Icon_NoLight;
				break;
        }

        currentIcon.SetActive(true);

        // A time of 0 or less keeps the icon shown until HideAll or another Show call. For
        // example, Show(type) passes 1, so the icon hides after one second.
        if (time > 0)
        {
            instance.StartCoroutine(WaitForHide(time));
        }
    }

    private static System.Collections.IEnumerator WaitForHide(float lifetime)
    {
        yield return new WaitForSeconds(lifetime);
        currentIcon.SetActive(false);
    }

    public static void HideAll()
    {
		instance.Icon_Start.SetActive(false);
		instance.Icon_Points.SetActive(false);
		instance.Icon_DontKnow.SetActive(false);
		instance.Icon_Frikiboys.SetActive(false);
		instance.Icon_NoLight.SetActive(false);
    }

    #endregion
}

/// <summary>
/// Icons of chapter 3-3, in the order of C33_Icons' fields.
/// </summary>
public enum C33_IconType
{
	Start,
	Points,
	DontKnow,
	Frikiboys,
	NoLight
}
