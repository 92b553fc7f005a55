/*
 * Moves the camera along a piecewise-linear path of Points ordered by x, tracking the player's x.
 * Each frame it places the camera on the current segment, moves the segment one step toward the
 * player, then clamps x and z to the path's ends. Needs at least two points.
 */
using UnityEngine;

public class CameraPoints : MonoBehaviour
{
    public Transform CurrentPlayer;
    public Vector3[] Points;

    private int index_Left;
    private int index_Right;

    private void Start()
    {
        index_Left = 0;
        index_Right = 1;
    }

    void Update()
    {
        UpdatePosition();
        UpdatePoints();
        CheckLimits();
    }

    void UpdatePosition()
    {
        float camPosX = CurrentPlayer.localPosition.x;

        float AB = Points[index_Right].x - Points[index_Left].x;
        float aB = CurrentPlayer.localPosition.x - Points[index_Left].x;
        // K is the player's fraction along the segment. Example: left (0,1,-10), right (10,3,-20)
        // and player x 5 give K 0.5, y 2 and z -15.
        float K = aB / AB;

        float hAB = Points[index_Right].y - Points[index_Left].y;
        float hab = K * hAB; 
        float camPosY = Points[index_Left].y + hab;

        
        float HAB = Points[index_Right].z - Points[index_Left].z;
        float hab2 = K * HAB; 
        float camPosZ = Points[index_Left].z + hab2;        

        transform.position = new Vector3(camPosX, camPosY, camPosZ);
    }

    void UpdatePoints()
    {
        // The segment moves by at most one in each direction per frame, so after a large jump it
        // catches up over several frames.
        if (CurrentPlayer.position.x <= Points[index_Left].x && index_Left > 0)
        {
            index_Left--;
            index_Right--;
        }

        if (CurrentPlayer.position.x >= Points[index_Right].x && index_Right < Points.Length - 1)
        {
            index_Left++;
            index_Right++;
        }
    }

    void CheckLimits()
    {
        Vector3 transformPos = transform.position;

        // Both checks use the position read before either clamp, and y keeps its interpolated
        // value.
        if (transformPos.x <= Points[0].x) 
        {
            transform.position = new Vector3(Points[0].x, transformPos.y, Points[0].z);
        }

        if (transformPos.x >= Points[Points.Length-1].x)
        {
            transform.position = new Vector3(Points[Points.Length - 1].x, transformPos.y, Points[Points.Length - 1].z);
        }
    }
}
