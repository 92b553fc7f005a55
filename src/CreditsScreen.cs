/*
 * Scrolls the credits upward in an endless loop and returns to the screen the player came from.
 */
using UnityEngine;

public class CreditsScreen : MonoBehaviour
{
    #region Variables not visible in inspector
    #endregion

    #region Public variables
    public Transform Credits;
    #endregion

    #region Private variables
    private Vector2 topPos;
    private Vector2 bottomPos;
    #endregion

    void OnEnable()
    {
        // Resetting on each enable restarts the scroll from the bottom. At 50 units per second,
        // the trip from -600 to 1200 takes 36 seconds before it wraps.
        topPos = new Vector2(0, 1200);
        bottomPos = new Vector2(0, -600);
        Credits.localPosition = bottomPos;
    }

    void Update()
    {
        Credits.localPosition = Credits.localPosition + new Vector3(0, 50 * Time.deltaTime, 0);
        if (Credits.localPosition.y > topPos.y) { Credits.localPosition = bottomPos; }
        if (Credits.localPosition.y < bottomPos.y) { Credits.localPosition = topPos; }
    }

    public void OnButtonHome() 
    {        
        // Returns to the start screen only when that was the previous scene; any other origin goes
        // to the chapter menu.
        if (Global.PreviousScene == SceneType.Start)
        {
            Fader.Out(SceneType.Start);
        }
        else 
        {
            Fader.Out(SceneType.Chapters);            
        }
    }
}
