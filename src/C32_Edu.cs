/*
 * Sets the player's speed by trigger. Entering triggers named Right or Left sets the two-value
 * speed with one side at zero. Leaving any trigger hides the icons, clears the selection and
 * restores the one-value speed.
 */
using UnityEngine;

public class C32_Edu : MonoBehaviour {

	public static int MAX_SPEED = 4;

	void Start () {
		MovePlayer.SetSpeed(MAX_SPEED);
	}

	void OnTriggerEnter2D (Collider2D other) {
		if(other.transform.name == "Right"){
			MovePlayer.SetSpeed(MAX_SPEED, 0f);
		}

		if(other.transform.name == "Left"){
			MovePlayer.SetSpeed(0f, MAX_SPEED);
		}
	}
	
	void OnTriggerExit2D (Collider2D other) {
		C32_Icons.HideAll();
		GameManager.SelectedObject = string.Empty;
		MovePlayer.SetSpeed(MAX_SPEED);
	}
}
