/*
 * Keeps the camera on the player with a vertical offset chosen per scene, clamping x between
 * LimitLeft and LimitRight and fixing z at -20.
 */
using UnityEngine;

public class FollowPlayer : MonoBehaviour
{    
    public Transform CurrentPlayer;
    /// <summary>
    /// Static, so a scene with no case in Start keeps the value left by the previous scene, or 0 if
    /// it was never set.
    /// </summary>
    public static float IncY;
    public float LimitLeft;
    public float LimitRight;

    void Start()
    {
        switch (Global.GetCurrentSceneType())
        {
            case SceneType.Chapter01_01:
                IncY = 0;
                break;
            case SceneType.Chapter01_02:
                IncY = 0;
                break;
            case SceneType.Chapter01_03:
                IncY = 2;
                break;
            case SceneType.Chapter02_01:
                IncY = .5f;
                break;
            case SceneType.Chapter02_02:
                IncY = 0;
                break;
            case SceneType.Chapter02_03:
                IncY = 2;
                break;
            case SceneType.Chapter03_01:
                IncY = 2;
                break;
            case SceneType.Chapter03_02:
                IncY = 1.605f;
                break;
            case SceneType.Chapter03_03:
                IncY = 2;
                break;
            case SceneType.Chapter04_01:
                IncY = 2;
                break;
            case SceneType.Chapter04_02:
                IncY = 1;
                break;
            case SceneType.Chapter04_03:
                IncY = 2.8f;
                break;
        }
    }

    // Update is called once per frame
    void Update()
    {
        float camPosX = CurrentPlayer.localPosition.x;

        // Example: LimitLeft -5 with the player at x -8 puts the camera at x -5, while y still
        // follows the player.
        if (camPosX <= LimitLeft) camPosX = LimitLeft;
        if (camPosX >= LimitRight) camPosX = LimitRight;

        // The player's local coordinates are written as the camera's world position.
        transform.position = new Vector3(camPosX, CurrentPlayer.localPosition.y + IncY, -20f);
    }
}
