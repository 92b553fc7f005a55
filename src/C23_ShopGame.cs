/*
 * A shopping mini-game panel. While it is open the player is frozen, and the OK button is enabled
 * only once each of the three food rows has a selection. Pressing OK reveals the chosen pictures,
 * clears the row highlights and swaps the basket item for SOFIA_BasketFull. It also records in
 * C23_Sofia.BagIsCorrect whether every row matched its correct index. Closing the parent object
 * disables this component, and OnDisable resumes the game.
 */
using UnityEngine;
using UnityEngine.UI;

public class C23_ShopGame : MonoBehaviour
{
	public C23_ShopGame_Food Fish;
	public C23_ShopGame_Food Meat;
	public C23_ShopGame_Food Bread;
	public Button ButtonOK;
	
	#region Update

	void Update()
	{
		// A row whose SelectedItemIndex is -1 counts as unselected and keeps OK disabled.
		ButtonOK.interactable = (Fish.SelectedItemIndex != -1 && Meat.SelectedItemIndex != -1 && Bread.SelectedItemIndex != -1);
	}

	#endregion

	void Start()
	{
		// Freeze player
		MovePlayer.SetSpeed(0f);
	}

	public void OnButtonOkPressed()
	{
		Fish.Show();
		Fish.DisselectAll();

		Meat.Show();
		Meat.DisselectAll();

		Bread.Show();
		Bread.DisselectAll();

		// Both basket items are removed first, so the full basket is added only after any earlier
		// copy is gone.
		if (InventoryManager.GetItem("SOFIA_Basket"))
		{
			InventoryManager.RemoveItem("SOFIA_Basket");
		}

		if (InventoryManager.GetItem("SOFIA_BasketFull"))
		{
			InventoryManager.RemoveItem("SOFIA_BasketFull");
		}

		InventoryManager.AddItem("SOFIA_BasketFull");

        bool isFishCorrect = Fish.SelectedItemIndex == Fish.CorrectItemIndex;
        bool isMeatCorrect = Meat.SelectedItemIndex == Meat.CorrectItemIndex;
        bool isBreadCorrect = Bread.SelectedItemIndex == Bread.CorrectItemIndex;

		// The bag is correct only when all three rows match; a single wrong row makes it false.
		C23_Sofia.BagIsCorrect = (isFishCorrect && isMeatCorrect && isBreadCorrect);

		MovePlayer.SetSpeed(C23_Sofia.MAX_SPEED);
		// Deactivating the parent also disables this component, which runs OnDisable and resumes
		// the game.
		transform.parent.gameObject.SetActive(false);
	}

	void OnDisable()
	{
		GameManager.Resume();
	}
}
