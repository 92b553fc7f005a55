/*
 * Runs a three-level change-making minigame: the player adds coins until their total equals the
 * level's X minus Y, within a coin limit. OnEnable hides the gameplay UI. FullReset clears the
 * total and sets CurrentLevel to 1, and Load then fills in the level's target, limit and texts, so
 * Load must follow any change to CurrentLevel. AddCoin accumulates value and locks the coins at
 * the limit. CheckCoins starts CheckCoroutine, which advances a level on a match, grants the
 * "EDU_ChangeCoin" item after level three, and closes the window on a miss.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class C33_ChangeGame : MonoBehaviour {

    /// <summary>
    /// Each level's solution equals X minus Y, e.g. 5 - 3.5 = 1.5, and OPERATIONS becomes the coin
    /// limit ActualMaxCoins in Load.
    /// </summary>
    public const float LEVEL1_X = 5f;
    public const float LEVEL1_Y = 3.5f;
    public const float LEVEL1_SOLUTION = 1.5f;
    public const int LEVEL1_OPERATIONS = 2;

    public const float LEVEL2_X = 5f;
    public const float LEVEL2_Y = 2.65f;
    public const float LEVEL2_SOLUTION = 2.35f;
    public const int LEVEL2_OPERATIONS = 4;

    public const float LEVEL3_X = 10f;
    public const float LEVEL3_Y = 6.12f;
    public const float LEVEL3_SOLUTION = 3.88f;
    public const int LEVEL3_OPERATIONS = 8;

    public GameObject Window;
    public List<C33_ChangeGameButton> Buttons;
    public Button ResetButton;
    public Button CheckButton;
    public TextMeshProUGUI OperationText;
    public TextMeshProUGUI SolutionText;
    public TextMeshProUGUI TotalCoinsText;

    // Variables del nivel actual
    private int CurrentLevel;
    /// <summary>
    /// Coin limit for the current level; reaching it locks the coin buttons.
    /// </summary>
    private int ActualMaxCoins;
    private float ActualSolutionValue;
    /// <summary>
    /// Running total of the coins added since the last reset.
    /// </summary>
    private float ActualValue;
    private int CoinsCount;

    private void OnEnable()
    {
        GameScreen.Instance.UI.SetActive(false);
        MovePlayer.SetSpeed(0);

        FullReset();
        Load();
    }
    
    // Se debe poner las monedas a 0, para comprobar correctamente
    private void FullReset()
    {
        CoinsCount = 0;
        ActualValue = 0;
        CurrentLevel = 1;

        BlockCoins(false);

        ResetButton.enabled = true;
        CheckButton.enabled = true;

        foreach (C33_ChangeGameButton b in Buttons)
        {
            b.Reset();
        }
    }
    
    private void Load()
    {
        // Level 1 shows "5-3.5= " with a target of 1.5 and a limit of 2 coins.
        switch (CurrentLevel)
        {
            case 1:
                ActualMaxCoins = LEVEL1_OPERATIONS;
                ActualSolutionValue = LEVEL1_SOLUTION;
                OperationText.text = LEVEL1_X.ToString() + "-" + LEVEL1_Y.ToString() + "= ";
                break;
            case 2:
                ActualMaxCoins = LEVEL2_OPERATIONS;
                ActualSolutionValue = LEVEL2_SOLUTION;
                OperationText.text = LEVEL2_X.ToString() + "-" + LEVEL2_Y.ToString() + "= ";
                break;
            case 3:
                ActualMaxCoins = LEVEL3_OPERATIONS;
                ActualSolutionValue = LEVEL3_SOLUTION;
                OperationText.text = LEVEL3_X.ToString() + "-" + LEVEL3_Y.ToString() + "= ";
                break;
        }

        SolutionText.text = "? €";
        TotalCoinsText.text = CoinsCount.ToString() + "/" + ActualMaxCoins;
    }

    public void AddCoin(float value)
    {
        // E.g. on level 1, coins worth 1 and 0.5 give 1.5 and "2/2", which locks any further
        // coins.
        ActualValue += value;
        CoinsCount++;
        SolutionText.text = ActualValue.ToString() + " €";
        TotalCoinsText.text = CoinsCount.ToString() + "/" + ActualMaxCoins;

        if (CoinsCount == ActualMaxCoins)
        {
            // Only blocks input; the total stays until a reset or a check.
            BlockCoins(true);
        }
    }

    private void BlockCoins(bool block)
    {
        foreach (C33_ChangeGameButton b in Buttons)
        {
           // Uses interactable, which is separate from the Button enabled state that ChangeColor
           // toggles, so a reset restores both.
           b.ButtonEnabled(!block);
        }
    }

    public void OnResetButtonClick()
    {
        // Clears the attempt without changing the level, so the same target and limit still apply.
        CoinsCount = 0;
        ActualValue = 0;
        SolutionText.text = "?";
        TotalCoinsText.text = CoinsCount.ToString() + "/" + ActualMaxCoins;

        BlockCoins(false);

        ResetButton.enabled = true;
        CheckButton.enabled = true;

        foreach (C33_ChangeGameButton b in Buttons)
        {
            b.Reset();
        }
    }

    public void CheckCoins()
    {
        // Both buttons are disabled while the result is shown, so a second check or a reset can't
        // start during the wait.
        ResetButton.enabled = false;
        CheckButton.enabled = false;

        StartCoroutine(CheckCoroutine());
    }

    private IEnumerator CheckCoroutine()
    {
        // Rounding to two decimals absorbs float error from repeated additions before the exact
        // comparison with the solution.
        float val = (float)System.Math.Round(ActualValue, 2);
        
        if (val == ActualSolutionValue)
        {
            Global.Audio.PlayOneShot(AudioManager.Sounds.FX_GUI_Right);
            foreach (C33_ChangeGameButton b in Buttons)
            {
                b.ChangeColor(ButtonType.Correct);
            }

            yield return new WaitForSeconds(2f);

            if (CurrentLevel < 3)
            {
                CurrentLevel++;
                // The reset runs before Load, so the counter text ends up showing the new level's
                // limit.
                OnResetButtonClick();
                Load();
            }
            else
            {
                // This is the item C33_RetroCar accepts to let Clara play.
                InventoryManager.AddItem("EDU_ChangeCoin");

                Global.Audio.PlayOneShot(AudioManager.Sounds.FX_C13_Cash);
                CloseWindow();
            }
        }
        
        else
        {
            foreach (C33_ChangeGameButton b in Buttons)
            {
                b.ChangeColor(ButtonType.Incorrect);
            }

            yield return new WaitForSeconds(2f);
            // A miss closes the window; reopening it starts again from level 1 through OnEnable.
            CloseWindow();
        }
    }

    private void CloseWindow()
    {
        Window.SetActive(false);
        MovePlayer.SetSpeed(C33_Edu.MAX_SPEED);
    }

    // Si se desactiva la ventana para cerrarla, activamos la interfaz
    private void OnDisable()
    {
        if (GameScreen.Instance != null)
            GameScreen.Instance.UI.SetActive(true);
    }
}
