/*
 * Sets the player speed for the scene and limits it at walls. Touching an object whose name
 * contains Wall calls the two-argument SetSpeed, with the zero argument placed according to the
 * sign of the x scale. Leaving any trigger hides icons, clears the selection and restores full
 * speed.
 */
using UnityEngine;

/// <summary>
/// C21_ sofia.
/// </summary>
public class C21_Sofia : MonoBehaviour
{
    public static int MAX_SPEED = 4;

    private void Start()
    {
        MovePlayer.SetSpeed(MAX_SPEED);
    }

    #region EVENTS

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.transform.name.Contains("Wall"))
        {
            // An x scale of exactly zero matches neither branch, so the speed stays unchanged.
            if (transform.localScale.x > 0)
            {
                MovePlayer.SetSpeed(MAX_SPEED, 0);
            }
            if (transform.localScale.x < 0)
            {
                MovePlayer.SetSpeed(0, MAX_SPEED);
            }
        }
    }

    private void OnTriggerExit2D(Collider2D other)
    {
        C21_Icons.HideAll();
        GameManager.SelectedObject = string.Empty;

        MovePlayer.SetSpeed(MAX_SPEED);
    }

    #endregion EVENTS
}
