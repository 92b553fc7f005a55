/*
 * One food row. On Awake it picks a correct index from 0 to 2, and each time it is enabled it
 * loads its three item slots in an order set by that index. Its items write the clicked slot back
 * into SelectedItemIndex.
 */
using UnityEngine;

public class C23_ShopGame_Food : MonoBehaviour 
{
	public C23_ShopGame_Item[] ItemArray;
	public int SelectedItemIndex;
	public int CorrectItemIndex;
	
	#region Start

	void Awake()
	{
		// The integer overload of Random.Range excludes the upper bound, so the result is 0, 1 or
		// 2.
		CorrectItemIndex = Random.Range(0,3);
	}

	#endregion

	#region OnEnable

	void OnEnable()
	{
		// In every case sprite 0 goes into the slot numbered CorrectItemIndex. For example, with
		// 1, ItemArray[1] gets sprite 0.
		switch (CorrectItemIndex) 
		{
			case 0:

				ItemArray[0].LoadItem (0);
				ItemArray[1].LoadItem (2);
				ItemArray[2].LoadItem (1);

				break;

			case 1:

				ItemArray[0].LoadItem (1);
				ItemArray[1].LoadItem (0);
				ItemArray[2].LoadItem (2);

				break;

			case 2:

				ItemArray[0].LoadItem (2);
				ItemArray[1].LoadItem (1);
				ItemArray[2].LoadItem (0);

				break;

			default:
				
				break;
		}
	}

	#endregion

	public void Show() {

		// SelectedItemIndex must be a valid slot here, which the OK button's enable check in the
		// shop game relies on.
		ItemArray[SelectedItemIndex].ItemImage.gameObject.SetActive(true);

	}

	public void DisselectAll() {

		for (int i = 0; i < ItemArray.Length; i++) {

			ItemArray [i].Disselect ();

		}

	}
}
