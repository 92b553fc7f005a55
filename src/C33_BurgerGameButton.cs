/*
 * Steps one answer button through a round: OnEnable and Finish lock it and dim its first child's
 * Image, Preparation unlocks it at full opacity, and OnClick shows Sprites[1]. Sprites needs three
 * entries once ChangeColor reaches Incorrect.
 */
using UnityEngine;
using UnityEngine.UI;

public class C33_BurgerGameButton : MonoBehaviour {
    public int Index;
    public Sprite[] Sprites;

    /// <summary>
    /// Set in Awake, which runs before OnEnable reads it.
    /// </summary>
    Button button;

    void Awake() {
        button = GetComponent<Button>();
    }

    void OnEnable() {
        button.interactable = false;
        GetComponent<Image>().sprite = Sprites[0];
        Color textColor = button.transform.GetChild(0).GetComponent<Image>().color;
        // Only alpha changes and the child's RGB is kept; child 0 must carry an Image.
        textColor = new Color(textColor.r, textColor.g, textColor.b, 0.392f);
        button.transform.GetChild(0).GetComponent<Image>().color = textColor;
    }

    public void OnClick() {
        // Disables the Button component, not just interactable; Preparation and Finish re-enable
        // it.
        GetComponent<Button>().enabled = false;
        GetComponent<Image>().sprite = Sprites[1];
    }

    public void Preparation() {
        button.enabled = true;
        button.interactable = true;
        GetComponent<Image>().sprite = Sprites[0];
        Color textColor = button.transform.GetChild(0).GetComponent<Image>().color;
        textColor = new Color(textColor.r, textColor.g, textColor.b, 1f);
        button.transform.GetChild(0).GetComponent<Image>().color = textColor;
    }

    public void Finish() {
        button.enabled = true;
        button.interactable = false;
        Color textColor = button.transform.GetChild(0).GetComponent<Image>().color;
        textColor = new Color(textColor.r, textColor.g, textColor.b, 0.392f);
        button.transform.GetChild(0).GetComponent<Image>().color = textColor;
        ChangeColor(ButtonType.Normal);
    }

    /// <summary>
    /// Each case picks the sprite index matching its enum position; other values leave the sprite
    /// unchanged.
    /// </summary>
    public void ChangeColor(ButtonType color) {
        switch (color) {
            case ButtonType.Normal:
                GetComponent<Image>().sprite = Sprites[0];
                break;
            case ButtonType.Correct:
                GetComponent<Image>().sprite = Sprites[1];
                break;
            case ButtonType.Incorrect:
                GetComponent<Image>().sprite = Sprites[2];
                break;
        }
    }
}

/// <summary>
/// Look of a C33 game button; matches the sprite order 0 normal, 1 correct, 2 incorrect.
/// </summary>
public enum ButtonType
{
    Normal,
    Correct,
    Incorrect
}
