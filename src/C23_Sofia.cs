/*
 * Sofia's controller for this scene. On Start it resets the static flags that the shop, door and
 * start scripts read, and it restores her speed. Interacting with the bus stop signal swaps her
 * animation sets and clears HasDog. Wall and limit triggers become one-sided speed limits, and
 * leaving any trigger hides the icons, clears the selection and restores full speed.
 */
using UnityEngine;

public class C23_Sofia : MonoBehaviour
{
	/// <summary>
	/// Static so the shop game can restore this speed when it closes.
	/// </summary>
	public static int MAX_SPEED = 4;
	public static bool HasDog;
	public static bool HasBasket;
	public static bool BagIsCorrect;
	public GameObject SofiaAnimations01;
	public GameObject SofiaAnimations02;
	public Transform Mask;

	void Awake()
	{
		GameScreen.OnInteraction += GameScreen_OnInteraction;
		InventoryItem.OnUsed += InventoryItem_OnUsed;
	}

	void Start()
	{
		// These statics outlive the object, so each Start sets them again.
		HasDog = true;
		HasBasket = false;
		BagIsCorrect = false;

		SofiaAnimations01.SetActive(false);
		SofiaAnimations02.SetActive(true);
		Mask.localScale = new Vector3(2f, 2f, 1f);
		Mask.gameObject.SetActive(true);

		MovePlayer.SetSpeed(MAX_SPEED);
	}

	private void GameScreen_OnInteraction(string selectedObject)
	{
		// This reads GameManager.SelectedObject, not the selectedObject argument.
		if(GameManager.SelectedObject == "SOFIA_Bus_Stop_Signal")
		{
			SofiaAnimations01.SetActive(true);
			SofiaAnimations02.SetActive(false);
			HasDog = false;
		}
	}

	void InventoryItem_OnUsed(string itemName)
	{
		// An item used with nothing selected shows the Points icon.
		if (string.IsNullOrEmpty(GameManager.SelectedObject))
		{
			C23_Icons.Show(C23_IconType.Points);
		}
	}

	void OnTriggerEnter2D(Collider2D other)
	{
		if (other.transform.name.Contains("Wall"))
		{
			// The sign of the x scale picks the branch. A positive scale calls SetSpeed(MAX_SPEED,
			// 0), a negative one swaps the arguments, and exactly 0 matches neither.
			if (transform.localScale.x > 0f)
			{
				MovePlayer.SetSpeed(MAX_SPEED, 0);
			}

			if (transform.localScale.x < 0f)
			{
				MovePlayer.SetSpeed(0, MAX_SPEED);
			}
		}

		if (other.transform.name == "LimitLeft")
		{
			MovePlayer.SetSpeed(0, MAX_SPEED);
		}

		if (other.transform.name == "LimitRight")
		{
			MovePlayer.SetSpeed(MAX_SPEED, 0);
		}
	}

	void OnTriggerExit2D(Collider2D other)
	{
		C23_Icons.HideAll();
		GameManager.SelectedObject = string.Empty;
		// Any trigger exit, not only a wall exit, restores full speed.
		MovePlayer.SetSpeed(MAX_SPEED);
	}

	void OnDestroy()
	{
		GameScreen.OnInteraction -= GameScreen_OnInteraction;
		InventoryItem.OnUsed -= InventoryItem_OnUsed;
	}
}
