/*
 * Shows one icon at a time from four assigned icons, through static methods that use a single
 * instance set in Awake. Show picks the icon by type and hides the previous one. When the time is
 * above zero, it starts a coroutine that hides the icon again, and a later Show stops that timer
 * first. Update flips the shown icon's first child sprite to follow the parent's facing.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// C22_ icons.
/// </summary>
public class C22_Icons : MonoBehaviour
{
    public GameObject Icon_White;
    public GameObject Icon_Cross;
    public GameObject Icon_Points;
    public GameObject Icon_DontKnow;

    /// <summary>
    /// Set by the last instance to wake; every static method needs it to be set.
    /// </summary>
    private static C22_Icons instance;
    private static GameObject currentIcon;

    private void Awake()
    {
        // Starting with the white icon gives Show and Update a current icon before any call.
        currentIcon = Icon_White;
        instance = this;
    }

    void Update()
    {
        if (currentIcon.activeInHierarchy)
        {
            SpriteRenderer icon = currentIcon.transform.GetChild(0).GetComponent<SpriteRenderer>();
            // A parent with negative x scale mirrors its children, and setting flipX on the sprite
            // undoes that.
            icon.flipX = (transform.parent.localScale.x < 0);
        }
    }

    public static void Show(C22_IconType type)
    {
        // Example: Show(Points) hides all four icons, shows Icon_Points and hides it again after
        // 1.0 s.
        HideAll();
        Show(type, 1.0f);
    }

    public static void Show(C22_IconType type, float time)
    {
        // A new icon takes the place of the shown one and of its hide timer.
        instance.StopAllCoroutines();
        currentIcon.SetActive(false);
        switch (type)
        {
            case C22_IconType.White:
                currentIcon = instance.Icon_White;
                break;

            case C22_IconType.Cross:
                currentIcon = instance.Icon_Cross;
                break;

            case C22_IconType.Points:
                currentIcon = instance.Icon_Points;
                break;

            case C22_IconType.DontKnow:
                currentIcon = instance.Icon_DontKnow;
                break;
        }

        currentIcon.SetActive(true);
        // A time of zero or less leaves the icon shown until the next Show or HideAll.
        if (time > 0f)
        {
            instance.StartCoroutine(WaitForHide(time));
        }
    }

    private static IEnumerator WaitForHide(float lifetime)
    {
        yield return new WaitForSeconds(lifetime);
        currentIcon.SetActive(false);
    }

    /// <summary>
    /// Does not stop a pending hide timer. That timer later only hides the current icon, which is
    /// already off.
    /// </summary>
    public static void HideAll()
    {
        instance.Icon_White.SetActive(false);
        instance.Icon_Cross.SetActive(false);
        instance.Icon_Points.SetActive(false);
        instance.Icon_DontKnow.SetActive(false);
    }
}

/// <summary>
/// Icons of chapter 2-2, in the order of C22_Icons' fields.
/// </summary>
public enum C22_IconType
{
    White,
    Cross,
    Points,
    DontKnow
}
