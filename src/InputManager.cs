/*
 * Reads the primary pointer, meaning the left mouse button when a mouse is present or else the
 * first touch. It converts the pointer to world space with Camera.main and stores positions and
 * times in static fields. Every query returns false while Time.timeScale is 0. A begin also
 * raycasts for an interactive object under the pointer and records it as the selected item.
 */
using UnityEngine;

public static class InputManager
{
    public static Vector3 LastTouchBegan;
    public static float LastTouchBeganTime;
    public static Vector3 TouchPosition;
    public static Vector3 LastTouchEnded;
    public static float LastTouchEndedTime;

    public static GameObject ItemSelected;
    public static GameObject LastItemSelected;

    public static void Reset()
    {
        LastTouchBegan = Vector3.zero;
        LastTouchBeganTime = 0;
        TouchPosition = Vector3.zero;
        LastTouchEnded = Vector3.zero;
        LastTouchEndedTime = 0;

        ItemSelected = null;
        LastItemSelected = null;
    }

    public static bool GetBeginTouched()
    {
        if (Time.timeScale == 0) return false;

        // The mouse is checked first, so when a mouse is present and its button went down, touch
        // is not read in that call.
        if (Input.mousePresent && Input.GetMouseButtonDown(0))
        {
            LastTouchBegan = TouchPosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            LastTouchBeganTime = Time.time;

            CheckItemSelected(TouchPosition);

            return true;
        }
        
        if (Input.touchCount > 0)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Began)
            {
                LastTouchBegan = TouchPosition = Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position);
                LastTouchBeganTime = Time.time;

                CheckItemSelected(TouchPosition);

                return true;
            }
        }
        
        return false;
    }

    public static bool GetTouched()
    {
        if (Time.timeScale == 0) return false;

        if (Input.mousePresent && Input.GetMouseButton(0))
        {
            TouchPosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            return true;
        }

        if (Input.touchCount > 0)                
        {
            // Moved and Stationary count as held; Began and Ended are left to the begin and end
            // queries.
            if (Input.GetTouch(0).phase == TouchPhase.Moved || Input.GetTouch(0).phase == TouchPhase.Stationary)
            {
                TouchPosition = Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position);
                return true;
            }
        }

        // Cleared to zero when nothing is held, unlike the begin and end queries, which keep the
        // last position.
        TouchPosition = Vector3.zero;

        return false;
    }

    public static bool GetMovedTouched()
    {
        if (Time.timeScale == 0) return false;

        if (Input.mousePresent && Input.GetMouseButton(0))
        {
            // A held button with no raw mouse motion this frame counts as not moving.
            if (Input.GetAxisRaw("Mouse X") != 0 || Input.GetAxisRaw("Mouse Y") != 0)
            {
                TouchPosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);
                return true;
            }
        }

        if (Input.touchCount > 0)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Moved)
            {
                TouchPosition = Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position);
                return true;
            }
        }

        TouchPosition = Vector3.zero;

        return false;
    }

    public static bool GetEndedTouched()
    {
        if (Time.timeScale == 0) return false;

        if (Input.mousePresent && Input.GetMouseButtonUp(0))
        {
            LastTouchEnded = TouchPosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            LastTouchEndedTime = Time.time;
            
            return true;
        }

        if (Input.touchCount > 0)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Ended)
            {
                LastTouchEnded = TouchPosition = Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position);
                LastTouchEndedTime = Time.time;
                return true;
            }
        }

        return false;
    }

    private static void CheckItemSelected(Vector2 pos)
    {
        // Only colliders on the Interaction layer are hit, and objects tagged Unselectable are
        // ignored and leave the selection unchanged.
        int mask = LayerMask.GetMask("Interaction");
        Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
        RaycastHit2D hit = Physics2D.Raycast(ray.origin, ray.direction, Mathf.Infinity, mask);

        if (hit.collider != null && hit.collider.gameObject.tag != "Unselectable")
        {
            if (ItemSelected != hit.collider.gameObject)
            {                
                ItemSelected = hit.collider.gameObject;                                
            }

            // On a hit both fields hold the hit object; a miss leaves them as they were.
            LastItemSelected = hit.collider.gameObject;
        }
    }

    public static Transform ThrowDebugRayCast(Transform transform, Vector3 direction)
    {
        // The debug line shows only in the Scene view. The cast has no distance limit and returns
        // the first 3D hit's transform, or null.
        Debug.DrawRay(transform.position, direction * 20, Color.green);

        RaycastHit hit;

        if (Physics.Raycast(transform.position, direction * 20, out hit))
        {
            return hit.transform;
        }

        return null;
    }
}
