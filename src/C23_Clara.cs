/*
 * Shows a pig icon over the girl while the player is near and the girl is not yet happy. C23_Edu
 * calls SetHappy when the teddy bear is given, which starts her happy animation and keeps the icon
 * from showing again.
 */
using UnityEngine;

public class C23_Clara : MonoBehaviour
{
	private static bool isHappy;
	/// <summary>
	/// Static and set in Awake from the second child, so SetHappy works only after that Awake has
	/// run.
	/// </summary>
	private static Animator animator;
	public GameObject IconPig;

	private void Awake()
	{
		InventoryItem.OnUsed += InventoryItem_OnUsed;
		animator = transform.GetChild(1).GetComponent<Animator>();
	}

	private void Start()
	{
		// The static flag outlives the scene, so it is set back to false for each new girl.
		isHappy = false;
		this.IconPig.SetActive(false);
	}

	private void InventoryItem_OnUsed(string itemName)
	{
		this.IconPig.SetActive(false);
	}

	public static void SetHappy()
	{
		animator.SetBool("isHappy", true);
		isHappy = true;
	}

	void OnTriggerEnter2D(Collider2D other)
	{
		if (other.transform.name == "SOFIA" && !isHappy)
		{
			C23_Icons.HideAll();
			this.IconPig.SetActive(true);
		}
	}

	void OnTriggerExit2D(Collider2D other)
	{
		if (other.transform.name == "SOFIA")
		{
			this.IconPig.SetActive(false);
		}
	}

	private void OnDestroy()
	{
		InventoryItem.OnUsed -= InventoryItem_OnUsed;
	}
}
