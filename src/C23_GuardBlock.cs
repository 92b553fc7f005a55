/*
 * While the player is inside the trigger, her speed is set with a second argument of 0; on
 * leaving, it goes back to C23_Sofia.MAX_SPEED.
 */
using UnityEngine;

public class C23_GuardBlock : MonoBehaviour
{
	void OnTriggerEnter2D(Collider2D other)
	{
		if (other.transform.name == "SOFIA")
		{
			MovePlayer.SetSpeed(C23_Sofia.MAX_SPEED, 0);
		}
	}

	void OnTriggerExit2D(Collider2D other)
	{
		if (other.transform.name == "SOFIA")
		{
			MovePlayer.SetSpeed(C23_Sofia.MAX_SPEED);
		}
	}
}
