/*
 * Handles the dog guarding an area. Entering its trigger while the dog has no food makes it bark
 * and push the player back. Giving food at the dog dish plays a feeding sequence. Only lettuce
 * sets the static HasFood, after which the dog sleeps and no longer reacts to the player. Each
 * sequence locks movement and hides the game UI through MovePlayer and GameScreen, then restores
 * both at its end.
 */
using UnityEngine;
using System.Collections;

public class C12_Beck : MonoBehaviour {

	public static bool HasFood;
	public static bool IsPlayerInArea;
	public GameObject HotDog;
	public GameObject Chips;
	public GameObject Lettuce;
	public Transform CurrentPlayer;
	private Animator animator;
	public GameObject IconHotDog;
	public GameObject IconChips;
	public GameObject IconLettuce;

	void Awake()
	{
		InventoryItem.OnUsed += InventoryItem_OnUsed;
		// The Animator is taken from the second child, so the child order in the hierarchy
		// matters.
		animator = transform.GetChild(1).GetComponent<Animator>();
		HasFood = false;
		IsPlayerInArea = false;
	}

	void InventoryItem_OnUsed(string itemName)
	{
		// Food counts only when the dish is the selected object; each food shows its own dish
		// sprite and is removed from the inventory.
		if (GameManager.SelectedObject == "NICO_DogDish")
		{
			if (itemName == "NICO_HotDog")
			{
				HotDog.SetActive(true);
				Chips.SetActive(false);
				Lettuce.SetActive(false);
				InventoryManager.RemoveItem("NICO_HotDog");
				StartCoroutine(TryItem(itemName));
			}
			else if(itemName == "NICO_Chips")
			{
				HotDog.SetActive(false);
				Chips.SetActive(true);
				Lettuce.SetActive(false);
				InventoryManager.RemoveItem("NICO_Chips");
				StartCoroutine(TryItem(itemName));
			}
			else if(itemName == "NICO_Lettuce")
			{
				HotDog.SetActive(false);
				Chips.SetActive(false);
				Lettuce.SetActive(true);
				InventoryManager.RemoveItem("NICO_Lettuce");
				StartCoroutine(TryItem(itemName));
			}
			else
			{
				// Any other item only shows the points icon.
				C12_Icons.Show(C12_IconType.Points);
			}
		}
	}

	IEnumerator TryItem(string itemName)
	{
		GameScreen.Instance.UI.SetActive(false);
		MovePlayer.IsStop = true;
		animator.SetBool("isWalking", true);
		// The dog walks for 2 s, shows the eaten food's icon for 1 s, then walks 4 s more: 7 s in
		// all with movement stopped.
		yield return new WaitForSeconds(2.0f);

		if (itemName == "NICO_HotDog")
		{
			HotDog.SetActive(false);
			IconHotDog.SetActive(true);
			yield return new WaitForSeconds(1.0f);
			IconHotDog.SetActive(false);
			yield return new WaitForSeconds(4.0f);
			animator.SetBool("isWalking", false);
		}
		if (itemName == "NICO_Chips")
		{
			Chips.SetActive(false);
			IconChips.SetActive(true);
			yield return new WaitForSeconds(1.0f);
			IconChips.SetActive(false);
			yield return new WaitForSeconds(4.0f);
			animator.SetBool("isWalking", false);
		}
		if(itemName == "NICO_Lettuce")
		{
			Lettuce.SetActive(false);
			IconLettuce.SetActive(true);
			yield return new WaitForSeconds(1.0f);
			IconLettuce.SetActive(false);
			yield return new WaitForSeconds(4.0f);
			animator.SetBool("isWalking", false);
			// Only lettuce ends in sleep and sets HasFood, so after a hot dog or chips the dog
			// still guards.
			animator.SetBool("isSleep", true);
			HasFood = true;
		}

		MovePlayer.IsStop = false;
		GameScreen.Instance.UI.SetActive(true);
	}

	void OnTriggerEnter2D(Collider2D other)
	{
		// The HasFood check lets the player past a fed dog without barking.
		if (other.transform.name == "NICO" && !HasFood)
		{
			IsPlayerInArea = true;
			StartCoroutine(DogBark());
		}
	}

	public IEnumerator DogBark()
	{
		GameScreen.Instance.UI.SetActive(false);
		animator.SetBool("isAngry", true);
		MovePlayer.IsStop = true;
		// Movement is halted for 0.2 s and then released so the push below can move the player.
		yield return new WaitForSeconds(0.2f);
		MovePlayer.IsStop = false;
		Global.Audio.PlayOneShot(AudioManager.Sounds.FX_C12_Bark);
		while (IsPlayerInArea)
		{
			MovePlayer.Block = true;
			// While the player's x is 12 or more they keep being pushed left; at x = 11.9 the loop
			// ends.
			if (CurrentPlayer.position.x >= 12f)
			{
				MovePlayer.Left = true;
			}
			else
			{
				IsPlayerInArea = false;
			}
			yield return new WaitForSeconds(0.01f);
		}
		// The player is then held still for 1 s before control, UI and the dog's calm state
		// return.
		MovePlayer.Stop();
		MovePlayer.IsStop = true;
		yield return new WaitForSeconds(1.0f);
		MovePlayer.IsStop = false;
		MovePlayer.Block = false;
		animator.SetBool("isAngry", false);
		GameScreen.Instance.UI.SetActive(true);
	}

	void OnDestroy()
	{
		InventoryItem.OnUsed -= InventoryItem_OnUsed;
	}

}
