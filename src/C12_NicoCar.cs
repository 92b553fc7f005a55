/*
 * Handles Nico's car. While the player is in its trigger the car is highlighted and selected. The
 * car key fades out to SceneType.Chapter01_03 when CanEnter is true. Otherwise it shows the
 * car-not-available icon for four seconds. The first key use also sets IsKeyUsed, which
 * C12_JuanCar reads, and raises OnKeyUsed once.
 */
using UnityEngine;

public class C12_NicoCar : MonoBehaviour 
{
	public static bool IsKeyUsed;
	public static bool CanEnter;

	public GameObject CarON;

	void Awake()
	{
		InventoryItem.OnUsed += InventoryItem_OnUsed;
		CanEnter = false;
		IsKeyUsed = false;
	}

	void InventoryItem_OnUsed(string itemName)
	{
		if (GameManager.SelectedObject == "NICO_NicoCar")
		{
			if (itemName == "NICO_CarKey")
			{
				Global.Audio.PlayOneShot(AudioManager.Sounds.FX_GUI_Interaction);
				if (!CanEnter)
				{
					if (!IsKeyUsed)
					{
						IsKeyUsed = true;
						// The null check skips raising the event when nothing is subscribed.
						if (OnKeyUsed != null)
						{
							OnKeyUsed();
						}
					}
					C12_PhoneBooth.IsUsingPhone = false;
					MovePlayer.Stop (4);
                    C12_Icons.Show(C12_IconType.CarNotAvailable, 4.0f);
				}
                else
                {
                    Fader.Out(SceneType.Chapter01_03); 
                }
			}
			else
			{
				C12_Icons.Show(C12_IconType.Points);
			}
            // Every item use on the car clears its highlight and its selection, whatever the
            // result.
            CarON.SetActive(false);
            GameManager.SelectedObject = string.Empty;
        }
	}

	void OnTriggerEnter2D(Collider2D other)
	{
		if (other.transform.name == "NICO")
		{
            CarON.SetActive(true);
            Global.Audio.PlayOneShot(AudioManager.Sounds.FX_GUI_ON);
			GameManager.SelectedObject = "NICO_NicoCar";
		}
	}
	
	void OnTriggerExit2D(Collider2D other)
	{
        if (other.transform.name == "NICO")
        {
            CarON.SetActive(false);
        }
    }
	public static event GameEventHandler OnKeyUsed;

	void OnDestroy()
	{
		InventoryItem.OnUsed -= InventoryItem_OnUsed;
	}

}
