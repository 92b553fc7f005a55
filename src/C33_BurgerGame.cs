/*
 * Runs a three-round memory minigame: a burger order is shown one ingredient at a time, hidden,
 * and then rebuilt by clicking ingredient buttons. OnEnable starts round one with three items.
 * Shuffle builds the target list, and PreparationCoroutine shows it and then readies the buttons.
 * Each click goes through OnButtonClick, which hands off to CheckCurrentOrder on the first wrong
 * pick or when the order is complete. A wrong pick shows the answer and closes the window; a
 * complete order starts the next round with one more item or, after round three, marks that Clara
 * has eaten.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class C33_BurgerGame : MonoBehaviour
{
    /// <summary>
    /// Set from the parent in Awake so CloseWindow hides the whole window rather than only this
    /// component's object.
    /// </summary>
    public static GameObject Window;

    public const int MAX_INGREDIENTS = 12;

    public Image [] FoodArray;
    public Sprite[] Sprites;
    public List<Button> Buttons;
    public TextMeshProUGUI TextLevel;

    /// <summary>
    /// Target order for the round; entry 0 is always ingredient 0, and each value selects both a
    /// sprite and a button index.
    /// </summary>
    private List<int> correctOrder;
    private List<int> currentOrder;

    private int level;

    private int maxItemInOrder;

    private void Awake()
    {
        Window = transform.parent.gameObject;
    }

    private void OnEnable()
    {
        // The gameplay UI is hidden and the player frozen while the minigame runs; CloseWindow and
        // OnDisable undo both. This runs on every reopening, so the game restarts from round one
        // each time.
        GameScreen.Instance.UI.SetActive(false);
        MovePlayer.SetSpeed(0);

        level = 0;
        maxItemInOrder = 3;
        // Shows the round as "n-3", e.g. "1-3" here.
        TextLevel.text = (level + 1).ToString() + "-3";
        Shuffle(maxItemInOrder);
        StartCoroutine(PreparationCoroutine());
    }

    // Descomposición del problema: En una función que calcula las variables nuevas de cada turno
    public void Shuffle(int maxItemInOrder)
    {
        // A Fisher–Yates shuffle over ingredients 1 to 11 follows, and its first maxItemInOrder -
        // 1 values are placed after a fixed 0, so no ingredient repeats; e.g. with 3 the result
        // could be [0, 7, 2]. A value above MAX_INGREDIENTS would read past the end of numbers.
        currentOrder = new List<int>();

        int[] numbers = new int[11];

        for (int i = 1; i < MAX_INGREDIENTS; i++)
        {
            numbers[i - 1] = i;
        }

        for (int i = 0; i < numbers.Length; i++)
        {
            int temp = numbers[i];
            int randomIndex = Random.Range(i, numbers.Length);
            numbers[i] = numbers[randomIndex];
            numbers[randomIndex] = temp;
        }

        correctOrder = new List<int>();
        correctOrder.Add(0);

        for (int i = 1; i < maxItemInOrder; i++)
        {
            correctOrder.Add(numbers[i-1]);
        }

    }
    
    public IEnumerator PreparationCoroutine()
    {
        HideList();

        // Each image appears one second after the previous one, so a three-item order takes three
        // seconds plus the two-second hold before all of them hide.
        for (int i = 0; i <= correctOrder.Count - 1; i++)
        {
            FoodArray[i].sprite = Sprites[correctOrder[i]];
            FoodArray[i].enabled = true;
            yield return new WaitForSeconds(1f);
        }

        yield return new WaitForSeconds(2f);

        for (int i = 0; i < correctOrder.Count; i++)
        {
            FoodArray[i].enabled = false;
        }

        // The buttons are readied only after the order has been hidden again.
        foreach (Button b in Buttons)
        {
            b.GetComponent<C33_BurgerGameButton>().Preparation();
        }
    }

    public void OnButtonClick(C33_BurgerGameButton button)
    {
        currentOrder.Add(button.Index);
        button.OnClick();

        // Only the newest pick is compared with the same position in correctOrder. With target [0,
        // 7, 2], picking 0 and then 7 just plays the right sound, a 5 as the second pick goes to
        // CheckCurrentOrder as a mistake, and 0, 7, 2 reaches the full count.
        if (currentOrder[currentOrder.Count - 1] != correctOrder[currentOrder.Count - 1] || currentOrder.Count == correctOrder.Count)
        {
            CheckCurrentOrder(button);
        }   
        else
        {
            Global.Audio.PlayOneShot(AudioManager.Sounds.FX_GUI_Right);
        }
    }

    public void CheckCurrentOrder(C33_BurgerGameButton button)
    {
        // Expects Buttons to hold at least MAX_INGREDIENTS entries ordered by Index; Finish is
        // called on every button whose index has not been picked.
        for (int i = 0; i < MAX_INGREDIENTS; i++)
        {
            if (!currentOrder.Contains(i)) Buttons[i].GetComponent<C33_BurgerGameButton>().Finish();
        }

        // The mismatch test runs first, so a wrong last pick counts as an error even when it also
        // completes the count.
        if (currentOrder[currentOrder.Count - 1] != correctOrder[currentOrder.Count - 1])
        {
            button.ChangeColor(ButtonType.Incorrect);
            StartCoroutine(FinishErrorCoroutine());
        }
        else if (currentOrder.Count == correctOrder.Count)
        {
            button.ChangeColor(ButtonType.Correct);
            StartCoroutine(FinishWinCoroutine());
        }
    }

    public IEnumerator FinishErrorCoroutine()
    {
        Global.Audio.PlayOneShot(AudioManager.Sounds.FX_GUI_Error);

        ShowList();
        yield return new WaitForSeconds(2f);

        // Turns the Button components back on before the window closes.
        foreach (Button b in Buttons)
        {
            b.enabled = true;
        }

        CloseWindow();
    }

    public IEnumerator FinishWinCoroutine()
    {
        Global.Audio.PlayOneShot(AudioManager.Sounds.FX_GUI_Right);
        ShowList();
        yield return new WaitForSeconds(2f);

        foreach (Button b in Buttons)
        {
            b.GetComponent<C33_BurgerGameButton>().Finish();
        }

        // Si no es el último nivel, seguimos con otra ronda
        if (level != 2)
        {
            // The next round gets one more item: level 1 shows 4 and level 2 shows 5, displayed as
            // "2-3" and "3-3".
            level++;
            TextLevel.text = (level + 1).ToString() + "-3";
            maxItemInOrder = 3 + level;
            Shuffle(maxItemInOrder);
            StartCoroutine(PreparationCoroutine());
        }

        // Si no, damos por finalizado el minijuego y cerramos la ventana
        else
        {
           foreach(Button b in Buttons)
            {
                b.enabled = true;
            }

            // Three success sounds, half a second apart, play before the shared flag is set and
            // the window closes.
            for (int i = 0; i < 3; i++)
            {
                Global.Audio.PlayOneShot(AudioManager.Sounds.FX_GUI_Right);
                yield return new WaitForSeconds(0.5f);
            }

            // C33_Start reads this to drop the eat hint and, together with the other flags, to
            // unlock the later hints.
            C33_Edu.ClaraHasEaten = true;

            CloseWindow();
        }
    }

    public void ShowList()
    {
       // Reveals the first maxItemInOrder images. They still hold the sprites set during
       // preparation, so the player sees the correct order.
       for (int i = 0; i < maxItemInOrder; i++)
        {
            FoodArray[i].enabled = true;
        }
    }

    public void HideList()
    {
       // Hides every image, which covers the longest order of 5.
       for(int i = 0; i < FoodArray.Length; i++)
        {
            FoodArray[i].enabled = false;
        }
    }

    private void CloseWindow()
    {
        // Deactivating the window triggers OnDisable, which restores the gameplay UI; the player's
        // speed is restored here.
        Window.SetActive(false);
        MovePlayer.SetSpeed(C33_Edu.MAX_SPEED);
    }

    // Si se desactiva la ventana para cerrarla, activamos la interfaz
    private void OnDisable()
    {
        // Guards the case where the screen singleton no longer exists when the window is disabled.
        if (GameScreen.Instance != null)
            GameScreen.Instance.UI.SetActive(true);
    }
}
