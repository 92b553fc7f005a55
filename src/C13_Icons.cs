/*
 * Shows one icon at a time above a character, chosen from a fixed set of child objects, and hides
 * it again after a delay. All state is static, so any script can call Show or HideAll without a
 * reference. Awake must run first, because both calls read the instance and the current icon that
 * Awake sets. Show swaps the current icon, stops any pending hide timer and starts a new one,
 * while Update keeps the shown icon mirrored to match the parent's facing.
 */
using UnityEngine;
using System.Collections;

public class C13_Icons : MonoBehaviour {

    #region VARIABLES

    public GameObject Icon_Start;
    public GameObject Icon_Points;
    public GameObject Icon_DontKnow;
    public GameObject Icon_Hand;
    public GameObject Icon_Engine;
    public GameObject Icon_Tools;
    public GameObject Icon_Kilograms;
    public GameObject Icon_Ladder;
    public GameObject Icon_Money;

    /// <summary>
    /// The last C13_Icons to wake serves every static call, and its coroutines carry the hide
    /// timers.
    /// </summary>
    private static C13_Icons instance;
    /// <summary>
    /// The icon that Show last turned on, which WaitForHide and Update act on. It starts as
    /// Icon_Start, so it is not null once Awake has run.
    /// </summary>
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
            // Mirrors the icon's first child sprite when the parent's x scale is negative. For
            // example, a scale of -1 gives flipX true, so the icon reads the same whichever way
            // the character faces.
            iconRenderer.flipX = transform.parent.localScale.x < 0f;
        }
    }

    #endregion

    #region STATIC FUNCTIONS

    public static void Show(C13_IconType type)
    {
        // The one-argument form clears every icon first and then shows the chosen one for one
        // second.
        HideAll();
        Show(type, 1f);
    }

    public static void Show(C13_IconType type, float time)
    {
        // A new icon takes the place of the shown one and of its hide timer.
        instance.StopAllCoroutines();
        currentIcon.SetActive(false);
        switch (type)
        {
            case C13_IconType.Start:
                currentIcon = instance.Icon_Start;
                break;
            case C13_IconType.Points:
                currentIcon = instance.Icon_Points;
                break;
            case C13_IconType.DontKnow:
                currentIcon = instance.Icon_DontKnow;
                break;
            case C13_IconType.Hand:
                currentIcon = instance.Icon_Hand;
                break;
            case C13_IconType.Engine:
                currentIcon = instance.Icon_Engine;
                break;
            case C13_IconType.Tools:
                currentIcon = instance.Icon_Tools;
                break;
            case C13_IconType.Kilograms:
                currentIcon = instance.Icon_Kilograms;
                break;
            case C13_IconType.Ladder:
                currentIcon = instance.Icon_Ladder;
                break;
            case C13_IconType.Money:
                currentIcon = instance.Icon_Money;
                break;
        }

        currentIcon.SetActive(true);

        // A time of zero or less leaves the icon on until the next Show or HideAll.
        if (time > 0)
        {
            instance.StartCoroutine(WaitForHide(time));
        }
    }

    private static IEnumerator WaitForHide(float lifetime)
    {
        // Reads currentIcon only after the wait. Since each Show stops the older timer first, the
        // running timer always belongs to the icon now shown.
        yield return new WaitForSeconds(lifetime);
        currentIcon.SetActive(false);
    }

    public static void HideAll()
    {
        instance.Icon_Start.SetActive(false);
        instance.Icon_Points.SetActive(false);
        instance.Icon_DontKnow.SetActive(false);
        instance.Icon_Hand.SetActive(false);
        instance.Icon_Engine.SetActive(false);
        instance.Icon_Tools.SetActive(false);
        instance.Icon_Kilograms.SetActive(false);
        instance.Icon_Money.SetActive(false);
        instance.Icon_Ladder.SetActive(false);
    }

    #endregion
}

/// <summary>
/// Icons of chapter 1-3, in the order of C13_Icons' fields.
/// </summary>
public enum C13_IconType
{
    Start,
    Points,
    DontKnow,
    Hand,
    Engine,
    Tools,
    Kilograms,
    Ladder,
    Money
}
