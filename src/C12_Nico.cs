/*
 * Places the player at x = -53 on load, sets full speed and limits movement at the level edges.
 * Touching LimitLeft or LimitRight zeroes one of the two speeds passed to SetSpeed. Leaving any
 * trigger restores full speed, hides icons and clears the selection.
 */
using UnityEngine;
using System.Collections;

public class C12_Nico : MonoBehaviour {

	public static int MAX_SPEED = 3;

	void Awake()
	{
		transform.localPosition = new Vector3(-53f, -1.29f, 0f);
		MovePlayer.SetSpeed(MAX_SPEED);
	}

	void OnTriggerEnter2D(Collider2D other)
	{
		C12_Icons.HideAll();
		if (other.transform.name == "LimitLeft")
		{
			MovePlayer.SetSpeed(0, MAX_SPEED);
		}
		if (other.transform.name == "LimitRight")
		{
			MovePlayer.SetSpeed(MAX_SPEED, 0f);
		}
	}

	void OnTriggerExit2D(Collider2D other)
	{
		C12_Icons.HideAll();
		MovePlayer.SetSpeed(MAX_SPEED);
		GameManager.SelectedObject = string.Empty;
	}

	IEnumerator EndScene()
	{
		MovePlayer.IsStop = true;
		yield return new WaitForSeconds(2.0f);
		MovePlayer.IsStop = false;
		Fader.Out(SceneType.Chapter01_02);
	}

}
