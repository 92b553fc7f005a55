/*
 * One clickable item in a food row. It shows a sprite from SpriteList. On click it clears every
 * highlight in its parent row, stores its own Index as the row's selection and switches its button
 * to the selected look.
 */
using UnityEngine;
using UnityEngine.UI;

public class C23_ShopGame_Item : MonoBehaviour 
{
	public Sprite[] SpriteList;
	public Image ButtonImage;
	public Image ItemImage;
	public int Index;

	public void LoadItem(int index) {

		ItemImage.sprite = SpriteList [index];
	}

	public void OnButtonClick() {

		transform.parent.GetComponent<C23_ShopGame_Food> ().DisselectAll ();
		transform.parent.GetComponent<C23_ShopGame_Food> ().SelectedItemIndex = Index;
		// SpriteList needs at least five entries: entry 4 is the selected button look and entry 3
		// the unselected one.
		ButtonImage.sprite = SpriteList [4];

	}

	public void Disselect() {

		ButtonImage.sprite = SpriteList [3];

	}

}
