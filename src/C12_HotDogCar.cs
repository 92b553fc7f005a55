/*
 * Lets the player buy food at the hot-dog stand. Entering its trigger hides all icons, highlights
 * the stand and selects it. Using the credit card there opens the food window only when the
 * inventory holds no hot dog, chips or lettuce. Otherwise it shows an icon for the food already
 * held. Every item use on the stand clears the highlight and the selection.
 */
using UnityEngine;

public class C12_HotDogCar : MonoBehaviour {

	public GameObject HotDogON;
	public GameObject WindowHotDogsUI;

	void Awake()
	{
		InventoryItem.OnUsed += InventoryItem_OnUsed;
		WindowHotDogsUI.SetActive(false);
	}

	void InventoryItem_OnUsed(string itemName)
	{
		// With nothing selected, using any item shows the points icon.
		if (string.IsNullOrEmpty(GameManager.SelectedObject))
		{
			C12_Icons.Show(C12_IconType.Points);
			return;
		}
		else if (GameManager.SelectedObject == "NICO_HotDogCar")
		{
			if (itemName == "NICO_CreditCard")
			{
                bool hasHotDog = InventoryManager.GetItem("NICO_HotDog") != null;
                bool hasChips = InventoryManager.GetItem("NICO_Chips") != null;
                bool hasLetuce = InventoryManager.GetItem("NICO_Lettuce") != null;

                if (!hasHotDog && !hasChips && !hasLetuce)
                {
                    Global.Audio.PlayOneShot(AudioManager.Sounds.FX_GUI_Interaction);
                    WindowHotDogsUI.SetActive(true);
                }
                else
                {
                    // Each food held calls Show, and Show replaces the current icon, so with a hot
                    // dog and lettuce held only the lettuce icon stays.
                    if (hasHotDog)
                    {
                        C12_Icons.Show(C12_IconType.Hotdog);
                    }
                    if (hasChips)
                    {
                        C12_Icons.Show(C12_IconType.Burguer);
                    }
                    if (hasLetuce)
                    {
                        C12_Icons.Show(C12_IconType.Lettuce);
                    }
				}
			}
			else
			{
				C12_Icons.Show(C12_IconType.Points);
				GameManager.SelectedObject = string.Empty;
			}
            HotDogON.SetActive(false);
			GameManager.SelectedObject = string.Empty;
		}
	}

	void OnTriggerEnter2D(Collider2D other)
	{
		if (other.transform.name == "NICO")
		{
			C12_Icons.HideAll();
			HotDogON.SetActive(true);
			Global.Audio.PlayOneShot(AudioManager.Sounds.FX_GUI_ON);
			GameManager.SelectedObject = "NICO_HotDogCar";
		}
	}

	void OnTriggerExit2D(Collider2D other)
	{
		if (other.transform.name == "NICO")
		{
			HotDogON.SetActive(false);
		}
	}

	void OnDestroy()
	{
		InventoryItem.OnUsed -= InventoryItem_OnUsed;
	}

}
