/*
 * Highlights the car and sets its animator's isON while the player is in its trigger, selecting
 * it, and reacts to items used on it. Once the car key has been used on Nico's car, the mobile
 * shows the low-battery icon for two seconds; before that it shows only the points icon. Any other
 * item shows the points icon.
 */
using UnityEngine;

public class C12_JuanCar : MonoBehaviour {

    public GameObject CarON;
    private Animator animator;

    void Awake()
	{
		InventoryItem.OnUsed += InventoryItem_OnUsed;
		animator = transform.GetChild(1).GetComponent<Animator>();
	}

	void InventoryItem_OnUsed(string itemName)
	{
		if (GameManager.SelectedObject == "NICO_JuanCar")
		{
			CarON.SetActive(false);
			animator.SetBool("isON", false);
			
            if (itemName == "NICO_Mobile")
            {
                // Before the key is used, the mobile leaves the car selected; every other branch
                // clears the selection.
                if (C12_NicoCar.IsKeyUsed)
                {
                    C12_Icons.Show(C12_IconType.LowBattery, 2f);
                    Global.Audio.PlayOneShot(AudioManager.Sounds.FX_GUI_Interaction);
                    GameManager.SelectedObject = string.Empty;
                }
                else
                {
                    C12_Icons.Show(C12_IconType.Points);
                }
			}
			else
			{
				C12_Icons.Show(C12_IconType.Points);
				GameManager.SelectedObject = string.Empty;
			}
		}
	}

	void OnTriggerEnter2D(Collider2D other)
	{
		if (other.transform.name == "NICO")
		{
			CarON.SetActive(true);
			animator.SetBool("isON", true);
			Global.Audio.PlayOneShot(AudioManager.Sounds.FX_GUI_ON);
			GameManager.SelectedObject = "NICO_JuanCar";
		}
	}

	void OnTriggerExit2D(Collider2D other)
	{
		if (other.transform.name == "NICO")
		{
			CarON.SetActive(false);
			animator.SetBool("isON", false);
		}
	}

	void OnDestroy()
	{
		InventoryItem.OnUsed -= InventoryItem_OnUsed;
	}

}
