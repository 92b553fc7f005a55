using UnityEngine;
using System.Collections;

/// <summary>
/// Show floor icons
/// </summary>
public class C43_Icons : MonoBehaviour {

    public GameObject Icon_Points;
    public GameObject Icon_DontKnow;
    public GameObject Icon_Truck;
    public GameObject Icon_Exit;

    static C43_Icons instance;
    static GameObject currentIcon;

    /// <summary>
    /// Show needs this instance; only HideAll checks for null.
    /// </summary>
    void Awake() {
        instance = this;
    }

    void Update() {
        if (currentIcon != null && currentIcon.activeInHierarchy) {
            SpriteRenderer iconSprite = currentIcon.transform.GetChild(0).GetComponent<SpriteRenderer>();
            iconSprite.flipX = transform.parent.localScale.x < 0;
        }
    }


    /// <summary>
    /// Hide all icons and show one for a second
    /// </summary>
    /// <param name="type">Icon type to show</param>
    public static void Show(C43_IconType type) {
        HideAll();
        Show(type, 1);
    }

    /// <summary>
    /// Show icon during some time
    /// </summary>
    /// <param name="type">Icon type to show</param>
    /// <param name="time">Time to wait</param>
    public static void Show(C43_IconType type, float time) {

        // A new icon takes the place of the shown one and of its hide timer.
        instance.StopAllCoroutines();
        if (currentIcon != null) currentIcon.SetActive(false);
        switch (type) {
            case C43_IconType.Points:
                currentIcon = instance.Icon_Points;
                break;
            case C43_IconType.DontKnow:
                currentIcon = instance.Icon_DontKnow;
                break;
            case C43_IconType.Truck:
                currentIcon = instance.Icon_Truck;
                break;
            case C43_IconType.Exit:
                currentIcon = instance.Icon_Exit;
                break;
        }
        
        //Show and hide icon
        currentIcon.SetActive(true);
        if (time > 0) {
            instance.StartCoroutine(WaitForHide(time));
        }
    }

    static IEnumerator WaitForHide(float lifetime) {
        yield return new WaitForSeconds(lifetime);
        currentIcon.SetActive(false);
    }

    
    /// <summary>
    /// Hide all icons
    /// </summary>
    public static void HideAll() {
        // Returns without doing anything when no C43_Icons exists, so callers in scenes without it
        // do nothing.
        if (instance == null) return;

        instance.Icon_Points.SetActive(false);
        instance.Icon_DontKnow.SetActive(false);
        instance.Icon_Truck.SetActive(false);
        instance.Icon_Exit.SetActive(false);
    }
}

/// <summary>
/// Icons of chapter 4-3, in the order of C43_Icons' fields.
/// </summary>
public enum C43_IconType
{
    Points,
    DontKnow,
    Truck,
    Exit
}
