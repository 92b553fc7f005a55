/*
 * Letter-ordering minigame over three fixed words. SpreadLetters shuffles the current word onto
 * WordButtons, and each press disables its button and writes the letter into the next slot of the
 * current word's row. The last letter of a word triggers CheckResult. A correct word marks its
 * check and fruit and moves on, or ends the game after the third; a wrong one shows the error
 * check and waits for OnButtonReset. Reset runs on every enable and returns everything to the
 * first word.
 */
using System.Collections;
using TMPro;
using UnityEngine;
using UnityEngine.UI;


public class C43_WindowOrder : MonoBehaviour
{
    //palabras
    private string[] words = { "LECHUGA", "MANZANA", "PLATANO" };
    /// <summary>
    /// Index into words, where 0, 1 and 2 select Word1Letters, Word2Letters and Word3Letters.
    /// </summary>
    private int currentWord;
    /// <summary>
    /// The slot within the current word that the next pressed letter fills.
    /// </summary>
    private int currentLetter;
    /// <summary>
    /// Letters pressed so far for the current word, in press order, compared whole against
    /// words[currentWord].
    /// </summary>
    private string currentWordLetters;

    public TextMeshProUGUI[] Word1Letters;
    public TextMeshProUGUI[] Word2Letters;
    public TextMeshProUGUI[] Word3Letters;
    public Button[] WordButtons;
    /// <summary>
    /// Indexed by role: 0 is an unpressed button, 1 a pressed button, 2 the correct check and 3 the
    /// error check.
    /// </summary>
    public Sprite[] ButtonImages;
    public Image[] Fruits;
    public Image[] Checks;
    public TextMeshProUGUI TextCounter;
    public GameObject ButtonReset;
    public GameObject ButtonExit;
    public GameObject Lips00;
    public GameObject Lips01;
    public GameObject Lips02;

    void OnEnable()
    {
        Reset();
    }

    public void OnButtonLetter(Button button)
    {
        // Once a letter is placed, exit hides and reset shows until ResetButtons runs again.
        ButtonExit.SetActive(false);
        ButtonReset.SetActive(true);
        button.GetComponent<Image>().sprite = ButtonImages[1];
        button.interactable = false;

        var letter = button.transform.GetChild(0).GetComponent<TextMeshProUGUI>().text;

        if (currentWord == 0)
        {
            Word1Letters[currentLetter].text = letter;
        }
        if (currentWord == 1)
        {
            Word2Letters[currentLetter].text = letter;
        }
        if (currentWord == 2)
        {
            Word3Letters[currentLetter].text = letter;
        }

        currentWordLetters += letter;

        // Example: for a 7-letter word, presses fill slots 0 to 6; the seventh press finds
        // currentLetter 6, which is not below 6, so it checks instead of advancing.
        if (currentLetter < (words[currentWord].Length - 1))
        {
            currentLetter += 1;
        }
        else
        {
            CheckResult();
        }
    }

    private void CheckResult()
    {
        if (currentWordLetters == words[currentWord])
        {
            Global.Audio.PlayOneShot(AudioManager.Sounds.FX_GUI_Right);

            Checks[currentWord].sprite = ButtonImages[2];
            Checks[currentWord].gameObject.SetActive(true);

            // The fruit turns from the black set in Reset to white, and its first child is hidden.
            Fruits[currentWord].color = Color.white;
            Fruits[currentWord].transform.GetChild(0).gameObject.SetActive(false);

            if (currentWord < (words.Length - 1))
            {
                currentWord += 1;
                currentLetter = 0;
                currentWordLetters = string.Empty;
                // Shows the new word's 1-based number, so moving to index 1 gives "2/3".
                TextCounter.text = (currentWord + 1) + "/" + words.Length;

                SetLips();
                ResetButtons();
                SpreadLetters(currentWord);
            }
            else
            {
                StartCoroutine(MiniGameEnd());
            }
        }
        else
        {
            // A wrong word leaves every button disabled and currentLetter on the last slot, so
            // only OnButtonReset lets the round continue.
            Global.Audio.PlayOneShot(AudioManager.Sounds.FX_GUI_Error);

            Checks[currentWord].gameObject.SetActive(true);
            Checks[currentWord].sprite = ButtonImages[3];
        }
    }

    IEnumerator MiniGameEnd()
    {
        ButtonReset.SetActive(false);
        ButtonExit.SetActive(true);
        // The flag is set before the delay, so Salad, Start and White see completion at once.
        C43_Quanerio.HasPassedWordOrder = true;

        InventoryManager.RemoveItem("QUANERIO_RedFull");

        yield return new WaitForSeconds(3);
        // The window closes itself after three seconds; a later enable would run Reset.
        this.gameObject.SetActive(false);
    }

    public void OnButtonReset()
    {
        if (currentWord == 0)
        {
            foreach (var item in Word1Letters)
                item.text = string.Empty;
        }
        if (currentWord == 1)
        {
            foreach (var item in Word2Letters)
                item.text = string.Empty;
        }
        if (currentWord == 2)
        {
            foreach (var item in Word3Letters)
                item.text = string.Empty;
        }

        // Only the current row and its check are cleared; rows of solved words keep their letters.
        Checks[currentWord].gameObject.SetActive(false);
        ResetButtons();

        currentWordLetters = string.Empty;
        currentLetter = 0;
    }

    public void OnButtonClose()
    {
        gameObject.SetActive(false);
    }

    private void SpreadLetters(int wordIndex)
    {
        char[] letters = words[wordIndex].ToCharArray();

        // Ten swaps of two distinct random positions, where the inner loop re-rolls until they
        // differ. That needs at least two letters, and each word here has seven.
        for (int i = 0; i < 10; i++)
        {
            int random1 = UnityEngine.Random.Range(0, letters.Length);
            int random2 = UnityEngine.Random.Range(0, letters.Length);
            while (random1 == random2)
                random2 = UnityEngine.Random.Range(0, letters.Length);

            char temp = letters[random1];
            letters[random1] = letters[random2];
            letters[random2] = temp;
        }

        // Only the first letters.Length buttons get text, so WordButtons needs at least that many,
        // and any extra buttons keep their earlier text.
        for (int i = 0; i < letters.Length; i++)
        {
            WordButtons[i].transform.GetChild(0).GetComponent<TextMeshProUGUI>().text = letters[i].ToString();
        }
    }

    public void Reset()
    {
        currentWord = 0;
        currentLetter = 0;
        currentWordLetters = string.Empty;
        // This always shows "1/3" here, since currentWord was just set to 0.
        TextCounter.text = (currentWord + 1) + "/" + words.Length;

        foreach (var item in Word1Letters)
            item.text = string.Empty;

        foreach (var item in Word2Letters)
            item.text = string.Empty;

        foreach (var item in Word3Letters)
            item.text = string.Empty;

        foreach (var item in Checks)
            item.gameObject.SetActive(false);

        foreach (var item in Fruits)
        {
            item.color = Color.black;
            item.transform.GetChild(0).gameObject.SetActive(true);
        }

        // SetLips reads currentWord, so it must run after currentWord is reset to 0.
        SetLips();
        ResetButtons();
        SpreadLetters(0);
    }

    private void SetLips()
    {
        // Exactly one lips object shows for currentWord values 0 to 2.
        Lips00.gameObject.SetActive(currentWord == 0);
        Lips01.gameObject.SetActive(currentWord == 1);
        Lips02.gameObject.SetActive(currentWord == 2);
    }

    private void ResetButtons()
    {
        foreach (var item in WordButtons)
        {
            item.gameObject.GetComponent<Image>().sprite = ButtonImages[0];
            item.interactable = true;
        }

        // This also returns the reset and exit buttons to their state before any press.
        ButtonReset.SetActive(false);
        ButtonExit.SetActive(true);
    }
}
