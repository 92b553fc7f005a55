/*
 * Unlocks three clues on a timer that restarts each time the component is enabled, at 30, 120 and
 * 300 seconds, and exposes the unlock flags and the countdown to the next clue as statics.
 * waitTime holds the threshold being awaited and selects the switch case. Each unlock advances it
 * and calls OnButtonClues_Green on the GameScreen on the same object.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class ClueManager : MonoBehaviour
{   
    public static TimeSpan timeRemainingNextClue;

    private const float TIME_FIRSTCLUE = 30; 
    private const float TIME_SECONDCLUE = 120f;
    private const float TIME_THIRDCLUE = 300f;

    /*  
        30              --> 0:30
        30+90=120       --> 2:00
        30+90+180=300   --> 5:00
    */
    public static bool isUnlocked_Clue01;
    public static bool isUnlocked_Clue02;
    public static bool isUnlocked_Clue03;
        
    private float waitTime;
    private float initialTime;
    
    private void OnEnable()
    {
        // Time.time is scaled, so elapsed time stops while the game is paused with timeScale 0.
        initialTime = Time.time;
        waitTime = TIME_FIRSTCLUE;
        
        isUnlocked_Clue01 = false;
        isUnlocked_Clue02 = false;
        isUnlocked_Clue03 = false;
    }	

    private void Update()
    {
        CheckClues(Time.time - initialTime);
    }
    
    private void CheckClues(float elapsedTime)
    {
        switch (waitTime)
        {
            case TIME_FIRSTCLUE:

                if (elapsedTime >= TIME_FIRSTCLUE && isUnlocked_Clue01 == false)
                {
                    isUnlocked_Clue01 = true;
                    waitTime = TIME_SECONDCLUE;
                    GetComponent<GameScreen>().OnButtonClues_Green();
                }
                break;

            case TIME_SECONDCLUE:

                if (elapsedTime >= waitTime && isUnlocked_Clue02 == false)
                {
                    isUnlocked_Clue02 = true;
                    waitTime = TIME_THIRDCLUE;
                    GetComponent<GameScreen>().OnButtonClues_Green();
                }
                break;

            case TIME_THIRDCLUE:

                if (elapsedTime >= waitTime && isUnlocked_Clue03 == false)
                {
                    isUnlocked_Clue03 = true;
                    // 0 matches no case, so after the third clue the switch does nothing and the
                    // countdown below stops updating.
                    waitTime = 0;
                    GetComponent<GameScreen>().OnButtonClues_Green();
                }
                break;

            default:
                break;
        }
        
        // Example: 45 s elapsed with waitTime 120 gives 75 s remaining, shown as 1:15.
        if (waitTime != 0) timeRemainingNextClue = TimeSpan.FromSeconds(waitTime - elapsedTime);
    }
}
