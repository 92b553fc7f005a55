/*
 * Drives one coin button's look and counter. ChangeColor swaps among three sprites and turns the
 * Button component on or off. AddCounter and RefreshCounter show how many times the button was
 * used, and Reset returns it to zero and the normal look.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class C33_ChangeGameButton : MonoBehaviour {

    public Image ButtonImage;
    public TextMeshProUGUI CoinsCountText;
    /// <summary>
    /// Needs at least three sprites: index 0 normal, 1 correct and 2 incorrect.
    /// </summary>
    public List<Sprite> SpriteList;

    private int coinsCounter;

    public void Reset()
    {
        coinsCounter = 0;
        RefreshCounter();
        ChangeColor(ButtonType.Normal);
    }

    public void ChangeColor(ButtonType color)
    {
        switch (color)
        {
            case ButtonType.Normal:
                ButtonImage.sprite = SpriteList[0];
                GetComponent<Button>().enabled = true;
                break;
            case ButtonType.Correct:
                ButtonImage.sprite = SpriteList[1];
                GetComponent<Button>().enabled = false;
                break;
            case ButtonType.Incorrect:
                ButtonImage.sprite = SpriteList[2];
                GetComponent<Button>().enabled = false;
                break;
        }
    }

    public void AddCounter()
    {
        coinsCounter++;
        RefreshCounter();
    }

    public void RefreshCounter()
    {
        // Shows e.g. "x3" after three additions.
        CoinsCountText.text = "x" + coinsCounter.ToString();
    }

    public void ButtonEnabled(bool enabled)
    {
        // Sets interactable and leaves alone the enabled flag that ChangeColor manages.
        GetComponent<Button>().interactable = enabled;
    }
}
