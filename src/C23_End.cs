/*
 * Shows the White icon for 2 s when the player enters with the right bag.
 */
using UnityEngine;

public class C23_End : MonoBehaviour
{
    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.transform.name == "SOFIA" && C23_Sofia.BagIsCorrect)
        {
            C23_Icons.Show(C23_IconType.White, 2);
        }
    }
}
