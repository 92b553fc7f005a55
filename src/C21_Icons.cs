/*
 * Chapter 2-1 copy of the icon helper. One static instance shows a single icon from four children,
 * hides it after a delay, and mirrors its sprite to the parent's facing. Awake must run before any
 * static call, since Show and Update use the instance and the current icon it sets.
 */
using UnityEngine;
using System.Collections;

public class C21_Icons : MonoBehaviour {

    #region VARIABLES

    public GameObject Icon_Start;
    public GameObject Icon_Points;
    public GameObject Icon_DontKnow;
    public GameObject Icon_Exit;

    private static C21_Icons instance;
    private static GameObject currentIcon;
    
    #endregion

    #region UNITY ACTIONS

    private void Awake()
    {
        currentIcon = Icon_Start;
        instance = this;
    }

    private void Update()
    {
        if(currentIcon.activeInHierarchy)
        {
            SpriteRenderer iconRenderer = currentIcon.transform.GetChild(0).GetComponent<SpriteRenderer>();
            // A negative parent x scale, such as -1, sets flipX so the icon follows the facing.
            iconRenderer.flipX = transform.parent.localScale.x < 0f;
        }
    }

    #endregion

    #region STATIC FUNCTIONS

    public static void Show(C21_IconType type)
    {
        // Clears the icons that HideAll lists, then shows the chosen one for one second.
        HideAll();
        Show(type, 1f);
    }

    public static void Show(C21_IconType type, float time)
    {
        // A new icon takes the place of the shown one and of its hide timer.
        instance.StopAllCoroutines();
        currentIcon.SetActive(false);
        switch (type)
        {
            case C21_IconType.Start:
                currentIcon = instance.Icon_Start;
                break;
            case C21_IconType.Points:
                currentIcon = instance.Icon_Points;
                break;
            case C21_IconType.DontKnow:
                currentIcon = instance.Icon_DontKnow;
                break;
            case C21_IconType.Exit:
                currentIcon = instance.Icon_Exit;
                break;
        }

        currentIcon.SetActive(true);

        // With a time of zero or less, the icon stays on until it is replaced or hidden.
        if (time > 0)
        {
            instance.StartCoroutine(WaitForHide(time));
        }
    }

    private static IEnumerator WaitForHide(float lifetime)
    {
        yield return new WaitForSeconds(lifetime);
        // Each Show stops the previous timer, so this always hides the icon currently shown.
        currentIcon.SetActive(false);
    }

    public static void HideAll()
    {
        instance.Icon_Start.SetActive(false);
        instance.Icon_Points.SetActive(false);
        instance.Icon_DontKnow.SetActive(false);
    }

    #endregion
}

/// <summary>
/// Icons of chapter 2-1, in the order of C21_Icons' fields.
/// </summary>
public enum C21_IconType
{
    Start,
    Points,
    DontKnow,
    Exit
}
