/*
 * Shows one of three icons through static calls that use the single instance registered in Awake,
 * so that instance must exist before any Show or HideAll call. The shown icon is kept in a static
 * field. Show replaces it and, by default, hides it again after one second, while Update keeps its
 * sprite facing the right way.
 */
using System.Collections;
using UnityEngine;

public class C41_Icons : MonoBehaviour
{
    public GameObject Icon_Points;
    public GameObject Icon_DontKnow;
    public GameObject Icon_Exit;

    private static C41_Icons instance;
    private static GameObject currentIcon;

    private void Awake()
    {
        instance = this;
    }

    private void Update()
    {
        if (currentIcon != null && currentIcon.activeInHierarchy)
        {
            SpriteRenderer iconSprite = currentIcon.transform.GetChild(0).GetComponent<SpriteRenderer>();
            // Flips the child sprite whenever the parent's x scale is negative, such as the -0.6
            // set by C41_Plant, which cancels out the parent's mirroring.
            iconSprite.flipX = transform.parent.localScale.x < 0;
        }
    }

    public static void Show(C41_IconType type)
    {
        HideAll();
        Show(type, 1f);
    }

    public static void Show(C41_IconType type, float time)
    {
        // A new icon takes the place of the shown one and of its hide timer.
        instance.StopAllCoroutines();
        if (currentIcon != null) currentIcon.SetActive(false);
        switch (type)
        {
            case C41_IconType.Points:
                currentIcon = instance.Icon_Points;
                break;
            case C41_IconType.DontKnow:
                currentIcon = instance.Icon_DontKnow;
                break;
            case C41_IconType.Exit:
                currentIcon = instance.Icon_Exit;
                break;
        }

        currentIcon.SetActive(true);

        // A time of zero or less leaves the icon on screen until another Show call replaces it.
        if (time > 0)
        {
            instance.StartCoroutine(WaitForHide(time));
        }
    }

    private static IEnumerator WaitForHide(float lifetime)
    {
        yield return new WaitForSeconds(lifetime);

        currentIcon.SetActive(false);
    }

    public static void HideAll()
    {
        instance.Icon_Points.SetActive(false);
        instance.Icon_DontKnow.SetActive(false);
    }
}

/// <summary>
/// Icons of chapter 4-1, in the order of C41_Icons' fields.
/// </summary>
public enum C41_IconType
{
    Points,
    DontKnow,
    Exit
}
