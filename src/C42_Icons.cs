using UnityEngine;
using System.Collections;

/// <summary>
/// Show floor icons
/// </summary>
public class C42_Icons : MonoBehaviour {

    public GameObject Icon_Points;
    public GameObject Icon_DontKnow;
    public GameObject Icon_Mission;
    public GameObject Icon_Truck;
    public GameObject Icon_Tomato;
    public GameObject Icon_Holland;
    public GameObject Icon_Exit;

    static C42_Icons instance;
    static GameObject currentIcon;

    /// <summary>
    /// Show and HideAll go through this static instance, so they need a C42_Icons object to have
    /// woken in the scene first.
    /// </summary>
    void Awake() {
        instance = this;
    }

    /// <summary>
    /// Mirrors the current icon's sprite when the parent is flipped (negative X scale), so the icon
    /// faces the same way as the player.
    /// </summary>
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
    public static void Show(C42_IconType type) {
        HideAll();
        Show(type, 1);
    }

    /// <summary>
    /// Show icon during some time
    /// </summary>
    /// <param name="type">Icon type to show</param>
    /// <param name="time">Time to wait</param>
    public static void Show(C42_IconType type, float time) {

        // A new icon takes the place of the shown one and of its hide timer.
        instance.StopAllCoroutines();
        if (currentIcon != null) currentIcon.SetActive(false);
        switch (type) {
            case C42_IconType.Points:
                currentIcon = instance.Icon_Points;
                break;
            case C42_IconType.DontKnow:
                currentIcon = instance.Icon_DontKnow;
                break;
            case C42_IconType.Mission:
                currentIcon = instance.Icon_Mission;
                break;
            case C42_IconType.Truck:
                currentIcon = instance.Icon_Truck;
                break;
            case C42_IconType.Tomato:
                currentIcon = instance.Icon_Tomato;
                break;
            case C42_IconType.Holland:
                currentIcon = instance.Icon_Holland;
                break;
            case C42_IconType.Exit:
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
        instance.Icon_Points.SetActive(false);
        instance.Icon_DontKnow.SetActive(false);
        instance.Icon_Mission.SetActive(false);
        instance.Icon_Truck.SetActive(false);
        instance.Icon_Tomato.SetActive(false);
        instance.Icon_Holland.SetActive(false);
        instance.Icon_Exit.SetActive(false);
    }
}

/// <summary>
/// Icons of chapter 4-2, in the order of C42_Icons' fields.
/// </summary>
public enum C42_IconType
{
    Points,
    DontKnow,
    Mission,
    Truck,
    Tomato,
    Holland,
    Exit
}
