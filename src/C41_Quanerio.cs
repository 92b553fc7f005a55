/*
 * Puts the player at its start point and speed, then reacts to the triggers it touches. The two
 * limits change the speed pair, and the farmer's second child is shown while the player is inside.
 * Every exit hides the icons, restores full speed and clears the selection.
 */
using System.Collections;
using UnityEngine;

public class C41_Quanerio : MonoBehaviour
{
    public static int MAX_SPEED = 4;

    private void Awake()
    {
        transform.localPosition = new Vector3(-53, -1.5f, 0);
        MovePlayer.SetSpeed(MAX_SPEED);
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        C41_Icons.HideAll();

        if (other.transform.name == "LimitLeft")
        {
            MovePlayer.SetSpeed(0, MAX_SPEED);
        }

        if (other.transform.name == "LimitRight")
        {
            MovePlayer.SetSpeed(MAX_SPEED, 0);
        }

        if (other.name == "Farmer")
        {
            other.transform.GetChild(1).gameObject.SetActive(true);
        }
    }

    private void OnTriggerExit2D(Collider2D other)
    {
        if (other.name == "Farmer")
        {
            other.transform.GetChild(1).gameObject.SetActive(false);
        }

        C41_Icons.HideAll();
        // This runs on leaving any trigger, including other objects' triggers, so whichever object
        // was selected is deselected.
        MovePlayer.SetSpeed(MAX_SPEED);
        GameManager.SelectedObject = string.Empty;
    }

    private IEnumerator EndScene()
    {
        MovePlayer.IsStop = true;
        yield return new WaitForSeconds(2);
        MovePlayer.IsStop = false;
        Fader.Out(SceneType.Chapter04_02);
    }
}
