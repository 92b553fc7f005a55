/*
 * Drives the water machine. Entering its trigger highlights the machine and selects it.
 * Interacting with it shuts down the machine, its water and puddle animators, and both
 * broken-sprinkler objects, but only once C11_Gardener.HasNewspaper is true. The static IsON
 * starts true in Awake and becomes false only on that shutdown. Using an item on the machine only
 * clears the highlight and shows the points icon.
 */
using UnityEngine;

public class C11_WaterMachine : MonoBehaviour {

	public static bool IsON;
	public GameObject WaterMachineON;
	public Animator[] WaterAnimatorList;
	public Animator[] PuddleAnimatorList;
	public GameObject SprinklerBrokenWater;
	public GameObject SprinklerBrokenPuddle;
	public AudioSource Sprinkle;
	public Animator animator;

	void Awake()
	{
		GameScreen.OnInteraction += GameScreen_OnInteraction;
		InventoryItem.OnUsed += InventoryItem_OnUsed;
		IsON = true;

		animator.SetBool("isOFF", false);
		animator.SetBool("isWhite", false);
	}

    void Start()
    {
        // Two sources play, the one on this object and Sprinkle; the shutdown stops both.
        GetComponent<AudioSource>().Play();
		Sprinkle.Play();
    }

	void GameScreen_OnInteraction(string selectedObject)
	{
		// Without the newspaper the interaction still clears the highlight and selection but
		// leaves the water running.
		if(selectedObject == "NICO_WaterMachine")
		{
			WaterMachineON.SetActive(false);
			animator.SetBool("isWhite", false);
			Global.Audio.PlayOneShot(AudioManager.Sounds.FX_GUI_Interaction);
			GameManager.SelectedObject = string.Empty;
			if (C11_Gardener.HasNewspaper)
			{
				animator.SetBool("isOFF", true);
				GetComponent<AudioSource>().Stop();
				Sprinkle.Stop();
				foreach (Animator waterAnimator in WaterAnimatorList)
				{
					// Water and puddle animators use the parameter IsOff, while this object's
					// animator uses isOFF.
					waterAnimator.SetBool("IsOff", true);
				}
				foreach (Animator puddleAnimator in PuddleAnimatorList)
				{
					puddleAnimator.SetBool("IsOff", true);
				}
				SprinklerBrokenWater.SetActive(false);
				SprinklerBrokenPuddle.SetActive(false);
				IsON = false;
			}
			
		}
	}

	void InventoryItem_OnUsed(string itemName)
	{
		if(GameManager.SelectedObject == "NICO_WaterMachine")
		{
			WaterMachineON.SetActive(false);
			animator.SetBool("isWhite", false);
			C11_Icons.Show(C11_IconType.Points);
			GameManager.SelectedObject = string.Empty;
		}
	}

	void OnTriggerEnter2D(Collider2D other)
	{
		if(other.transform.name == "NICO")
		{
			WaterMachineON.SetActive(true);
			animator.SetBool("isWhite", true);
			Global.Audio.PlayOneShot(AudioManager.Sounds.FX_GUI_ON);
			GameManager.SelectedObject = "NICO_WaterMachine";
		}
	}

	void OnTriggerExit2D(Collider2D other)
	{
		if (other.transform.name == "NICO")
		{
			WaterMachineON.SetActive(false);
			animator.SetBool("isWhite", false);
		}
	}

	void OnDestroy()
	{
		GameScreen.OnInteraction -= GameScreen_OnInteraction;
		InventoryItem.OnUsed -= InventoryItem_OnUsed;
	}

}
