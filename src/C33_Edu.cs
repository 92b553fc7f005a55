/*
 * Holds the chapter's shared progress flags and the player's three animation sets, and resets the
 * flags in Start. Its trigger callbacks limit movement: walls pass a zero to one side of
 * MovePlayer.SetSpeed depending on which way the player faces, and the named left and right limits
 * do the same for their side. Leaving any trigger restores full speed, hides the icons and clears
 * the selection.
 */
using UnityEngine;

public class C33_Edu : MonoBehaviour
{
	#region Variables

	public static bool HasToSwitchLightsON;
	public static bool ClaraHasEaten;
	public static bool ClaraHasPlayed;
	public static bool ClaraHasPee;

	public static GameObject Animations01;
	public static GameObject Animations02;
	public static GameObject Animations03;

	public static int MAX_SPEED = 4;

	#endregion

	#region Methods

	private void Awake()
	{
		InventoryItem.OnUsed += InventoryItem_OnUsed;
	}

	private void OnEnable()
	{
		// These are static so that C33_Bathrooms and C33_EndLevel can switch them. Child order
		// must be 0, 1, 2 as read here, and the second set starts visible.
		Animations01 = transform.GetChild (0).gameObject;
		Animations02 = transform.GetChild (1).gameObject;
		Animations03 = transform.GetChild (2).gameObject;
		
		Animations01.SetActive (false);
		Animations02.SetActive (true);
		Animations03.SetActive (false);
	}
	
	private void Start()
	{
		HasToSwitchLightsON = false;
		ClaraHasEaten = false;
		ClaraHasPlayed = false;
		ClaraHasPee = false;
		MovePlayer.SetSpeed(MAX_SPEED);
	}

	private void InventoryItem_OnUsed(string itemName)
	{
		// An item used with nothing selected still shows the points icon, because each object's
		// handler only reacts to its own selection.
		if (string.IsNullOrEmpty(GameManager.SelectedObject))
		{
			C33_Icons.Show(C33_IconType.Points);
		}
	}

	#endregion

	#region Events

	void OnTriggerEnter2D(Collider2D other)
	{
		if (other.transform.name.Contains("Wall"))
		{
			if (transform.localScale.x > 0)
			{
				MovePlayer.SetSpeed(MAX_SPEED, 0);
			}
			
			if (transform.localScale.x < 0)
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
		C33_Icons.HideAll();
		MovePlayer.SetSpeed(MAX_SPEED);
		GameManager.SelectedObject = string.Empty;
	}

	#endregion

	private void OnDestroy()
	{
		InventoryItem.OnUsed -= InventoryItem_OnUsed;
	}
}
