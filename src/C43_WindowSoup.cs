/*
 * Word search over a fixed 7-by-11 letter grid. Reset writes the grid into the Rows children and
 * hides the found-word markers. A drag from OnPointerDown to OnPointerUp records the start and end
 * letter objects, while Update stretches Selector from the press point to the pointer. CheckWord
 * accepts a drag only when the two letter names equal the current entries of solution_Init and
 * solution_Ends, so the five words must be found in order. Each find reveals its marker and fruit,
 * and the fifth sets the completion flag and closes the window.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using System.Collections;
using UnityEngine.EventSystems;

public class C43_WindowSoup : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
    public Camera MainCamera;
    public RectTransform Selector;

    /// <summary>
    /// Non-null only between pointer down and pointer up; Update uses it to follow the drag.
    /// </summary>
    PointerEventData pointerEventData;

    Vector2 startPos;
    Vector2 endPos;

    public Transform Rows;
    public Transform WordsBack;
    public Transform[] Fruits;
    public Transform FruitSelector;
    public Transform Lips;
    public Transform LipsIdea;
    public TextMeshProUGUI TextCounter;

    TextMeshProUGUI initialSelected;
    TextMeshProUGUI finalSelected;

    private int currentWord;
    /// <summary>
    /// Paired by index with solution_Ends and compared to the names of the letter objects, not
    /// their displayed text.
    /// </summary>
    private string[] solution_Init = { "01-02", "02-02", "01-08", "05-01", "06-03" };
    private string[] solution_Ends = { "07-02", "02-08", "07-08", "05-07", "06-10" };
    /// <summary>
    /// Reset fills child l of child r of Rows from soup[r, l], following the hierarchy, so Rows
    /// must have at most 7 children of at most 11 letters each.
    /// </summary>
    private string[,] soup = new string[,]
    {
        { "S", "P", "E", "R", "A", "F", "A", "M", "G", "U", "A" },
        { "A", "L", "E", "C", "H", "U", "G", "A", "E", "K", "H" },
        { "N", "A", "C", "D", "E", "S", "A", "N", "D", "I", "A" },
        { "A", "T", "M", "E", "L", "O", "N", "Z", "V", "W", "E" },
        { "N", "A", "R", "A", "N", "J", "A", "A", "A", "I", "S" },
        { "A", "N", "P", "I", "M", "I", "E", "N", "T", "O", "O" },
        { "B", "O", "C", "O", "T", "O", "M", "A", "T", "E", "N" }
    };

    void OnEnable()
    {
        Reset();
    }

    void Update()
    {
        if (pointerEventData != null)
        {
            // Reads the current raycast screen position from the event stored at press time.
            endPos = pointerEventData.pointerCurrentRaycast.screenPosition;
            UpdateSelector();
            Debug.Log("ENDPOS " + endPos.ToString());
        }
    }

    public void UpdateSelector()
    {

        // The bar's length comes from the world-space difference, while its position below uses
        // the screen-space startPos.
        Vector2 direction = (MainCamera.ScreenToWorldPoint(endPos) - MainCamera.ScreenToWorldPoint(startPos));

        Selector.gameObject.SetActive(false);

        Selector.position = startPos;
        // With the pivot at the middle of the left edge, the bar grows from the press point and
        // rotates around it.
        Selector.pivot = new Vector2(0, 0.5f);
        // Width is the world distance times 110, so a drag of 2 world units gives a width of 220;
        // the height is kept.
        Selector.sizeDelta = new Vector2(direction.magnitude * 110, Selector.sizeDelta.y);
        // Atan2 gives the drag angle in degrees, so a straight-up drag gives 90.
        float angle = Mathf.Atan2(direction.y, direction.x) * Mathf.Rad2Deg;
        Selector.rotation = Quaternion.Euler(0f, 0f, angle);

        Selector.gameObject.SetActive(true);
    }

    #region INTERFACE
    public void OnPointerDown(PointerEventData data)
    {
        GameObject hitObject = data.pointerCurrentRaycast.gameObject;
        // Pressing on nothing starts no drag at all.
        if (hitObject == null)
            return;

        TextMeshProUGUI letter = hitObject.GetComponent<TextMeshProUGUI>();
        if (letter != null)
        {
            initialSelected = letter;
        }

        // A press on a non-letter still starts the drag, but without initialSelected the release
        // checks no word.
        pointerEventData = data;
        startPos = pointerEventData.pointerCurrentRaycast.screenPosition;

        Selector.gameObject.SetActive(true);

        Debug.Log("STARTPOS " + startPos.ToString());
    }

    public void OnPointerUp(PointerEventData data)
    {
        GameObject hitObject = data.pointerCurrentRaycast.gameObject;
        // Releasing over nothing ends the drag with no last letter.
        TextMeshProUGUI letter = hitObject != null ? hitObject.GetComponent<TextMeshProUGUI>() : null;
        if (letter != null)
        {
            finalSelected = letter;
        }

        Selector.gameObject.SetActive(false);
        pointerEventData = null;

        if (initialSelected != null && finalSelected != null)
        {
            CheckWord();
        }
        // Both are cleared after every release, so each drag is judged on its own.
        initialSelected = null;
        finalSelected = null;
    }
    #endregion

    private void CheckWord()
    {
        // A tap on one letter never counts as a word. Five words; the bound stops currentWord
        // from passing the solution arrays once the five are found.
        if (initialSelected != finalSelected && currentWord < 5)
        {
            // Example: for the first word the drag must start on the object named "01-02" and end
            // on "07-02", so a reversed drag does not match.
            bool match = (initialSelected.name == solution_Init[currentWord] &&
                finalSelected.name == solution_Ends[currentWord]);

            if (match)
            {
                currentWord += 1;
                OnWordFound();
            }
        }
    }

    private void OnWordFound()
    {
        Global.Audio.PlayOneShot(AudioManager.Sounds.FX_GUI_Right);

        // currentWord has already been incremented, so the found word's index is currentWord - 1.
        Transform word = WordsBack.GetChild(currentWord - 1);
        word.gameObject.SetActive(true);
        Fruits[currentWord - 1].GetChild(0).GetComponent<Image>().color = Color.white;
        Fruits[currentWord - 1].GetChild(1).gameObject.SetActive(false);

        if (currentWord < 5)
        {
            SetFruitSelector(currentWord);
        }
        else
        {
            C43_Quanerio.HasPassedWordSoup = true;
            // The counter is set directly here because SetFruitSelector, which normally updates
            // it, is skipped for the last word.
            TextCounter.text = currentWord + "/5";

            InventoryManager.RemoveItem("QUANERIO_GreenFull");

            FruitSelector.gameObject.SetActive(false);
            StartCoroutine(EndGame());
        }
    }

    public IEnumerator EndGame()
    {
        Lips.gameObject.SetActive(false);
        LipsIdea.gameObject.SetActive(false);

        yield return new WaitForSeconds(3);
        this.gameObject.SetActive(false);
    }

    public void OnButtonExit()
    {
        gameObject.SetActive(false);
    }

    void Reset()
    {
        // Every enable restarts from the first word and discards earlier finds.
        currentWord = 0;
        pointerEventData = null;
        initialSelected = null;
        finalSelected = null;

        for (int r = 0; r < Rows.childCount; r++)
        {
            for (int l = 0; l < Rows.GetChild(r).childCount; l++)
            {
                var letter = Rows.GetChild(r).GetChild(l).GetComponent<TextMeshProUGUI>();
                letter.text = soup[r, l];
            }
        }

        for (int w = 0; w < WordsBack.childCount; w++)
        {
            WordsBack.GetChild(w).gameObject.SetActive(false);
        }

        foreach (var fruit in Fruits)
        {
            fruit.GetChild(0).GetComponent<Image>().color = Color.black;
            fruit.GetChild(1).gameObject.SetActive(true);
        }

        SetFruitSelector(currentWord);

        Lips.gameObject.SetActive(true);
        LipsIdea.gameObject.SetActive(true);
    }

    private void SetFruitSelector(int position)
    {
        Vector2 anchoredPos = FruitSelector.GetComponent<RectTransform>().anchoredPosition;
        // X is (position - 2) * 180, centred on index 2: index 0 gives -360 and index 4 gives 360,
        // and Y is kept.
        FruitSelector.GetComponent<RectTransform>().anchoredPosition = new Vector2((position - 2) * 180, anchoredPos.y);
        FruitSelector.gameObject.SetActive(true);

        for (int l = 0; l < Lips.childCount; l++)
        {
            // This reads the field currentWord rather than position; both callers pass
            // currentWord, so the two agree.
            Lips.GetChild(l).gameObject.SetActive(currentWord == l);
        }

        TextCounter.text = currentWord + "/5";
    }
}
