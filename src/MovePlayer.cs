using System.Collections;
using UnityEngine;

/// <summary>
/// Walks the player along x while Left or Right is held, at the speed set for that direction, and
/// faces it that way (positive x scale looks right). A speed of 0 blocks that direction.
/// </summary>
public class MovePlayer : MonoBehaviour
{
    #region Variables not visible in inspector
    public static bool Left;
    public static bool Right;
    public static bool IsMoving;
    /// <summary>
    /// Freezes the player where it stands, whatever is held.
    /// </summary>
    public static bool IsStop;
    /// <summary>
    /// Set while a script walks the player itself (pushed back, auto walk) and the UI is hidden.
    /// </summary>
    public static bool Block;
    #endregion

    #region Private variables
    private static MovePlayer instance;
    private static float leftSpeed;
    private static float rightSpeed;
    #endregion

    #region MonoBehaviour

    private void Awake()
    {
        instance = this;
        Left = Right = IsMoving = IsStop = Block = false;
    }

    void Update()
    {
        if (IsStop) return;

        if (Left)
        {
            Move(-leftSpeed);
        }
        else if (Right)
        {
            Move(rightSpeed);
        }
    }

    #endregion

    private void Move(float speed)
    {
        Vector3 scale = transform.localScale;
        float size = scale.x < 0 ? -scale.x : scale.x;
        transform.localScale = new Vector3(Left ? -size : size, scale.y, scale.z);
        transform.Translate(speed * Time.deltaTime, 0, 0);
    }

    public static void SetSpeed(float speed)
    {
        SetSpeed(speed, speed);
    }

    public static void SetSpeed(float leftSpeed, float rightSpeed)
    {
        MovePlayer.leftSpeed = leftSpeed;
        MovePlayer.rightSpeed = rightSpeed;
    }

    /// <summary>
    /// The speed of the direction held, or to the right when none is.
    /// </summary>
    public static float GetSpeed()
    {
        return Left ? leftSpeed : rightSpeed;
    }

    public static void Stop()
    {
        Left = false;
        Right = false;
        IsMoving = false;
    }

    /// <summary>
    /// Stops the player and keeps it still for the given seconds.
    /// </summary>
    public static void Stop(float seconds)
    {
        Stop();
        instance.StartCoroutine(instance.StopWaitCoroutine(seconds));
    }

    private IEnumerator StopWaitCoroutine(float seconds)
    {
        IsStop = true;
        yield return new WaitForSeconds(seconds);
        IsStop = false;
    }
}
