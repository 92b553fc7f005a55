/*
 * Runs a guard booth that can be selected until C33_RetroEnergy is activated. Interacting while
 * the switch-lights flag of C33_Edu is unset only shows a ball icon. Once the flag is set, a
 * coroutine freezes movement and hides the UI while the parking attendant animates. If the basket
 * is not placed the attempt fails and a ladder icon flashes; if it is placed, the energy is
 * activated and the basket object is hidden and added back to the inventory.
 */
using UnityEngine;
using System.Collections;

public class C33_GuardBooth : MonoBehaviour
{
    #region Variables

    public GameObject GuardON;
	public GameObject Basket;
	public GameObject IconBall;
	public Animator ParkingMan;

    #endregion

    #region Methods

	private void Awake()
	{
		GameScreen.OnInteraction += GameScreen_OnInteraction;
		InventoryItem.OnUsed += InventoryItem_OnUsed;
	}

	private void Start()
	{
		GuardON.SetActive (false);
		Basket.SetActive (false);
		IconBall.SetActive (false);
	}

	private void GameScreen_OnInteraction (string selectedObject)
	{
		if (selectedObject == "EDU_" + transform.name) // This is for the editor, as this part is not shown if we use the exit trigger
		{
			GuardON.SetActive (false);
			Global.Audio.PlayOneShot(AudioManager.Sounds.FX_GUI_Interaction);
			// Cleared before either branch, so an item used right after interacting no longer
			// reaches InventoryItem_OnUsed here.
			GameManager.SelectedObject = string.Empty;

			if (!C33_Edu.HasToSwitchLightsON)
			{
				IconBall.SetActive(true);
			}
			else
			{
				IconBall.SetActive(false);
				StartCoroutine(SwitchEngineON());
			}
		}
	}

	private void InventoryItem_OnUsed(string itemName)
	{
		if (GameManager.SelectedObject == "EDU_" + transform.name)
		{
			GuardON.SetActive (false); // This is for the editor, as this part is not shown if we use the exit trigger
			C33_Icons.Show(C33_IconType.Points);
			GameManager.SelectedObject = string.Empty;
		}
	}

    #endregion

	#region IEnumerators

	private IEnumerator SwitchEngineON()
	{
		GameScreen.Instance.UI.SetActive (false);
		MovePlayer.IsStop = true;

		if (!C33_RetroEnergy.IsBasketPlaced)
		{
			ParkingMan.SetBool ("isFail", true);
			// The positive x scale turns the attendant one way, and the negative scale set later
			// turns him back; both branches restore it.
			ParkingMan.transform.localScale = new Vector3(0.6f, 0.6f, 1);
			yield return new WaitForSeconds (9.0f);
			ParkingMan.transform.localScale = new Vector3(-0.6f, 0.6f, 1);
			// Child 0 of the attendant must be the ladder icon.
			GameObject iconLadder = ParkingMan.transform.GetChild(0).gameObject;
			iconLadder.SetActive(true);
			yield return new WaitForSeconds (2.0f);
			iconLadder.SetActive(false);
			yield return new WaitForSeconds (1.0f);
			ParkingMan.SetBool ("isFail", false);
		}
		else
		{
			ParkingMan.SetBool ("isSuccessful", true);
			ParkingMan.transform.localScale = new Vector3(0.6f, 0.6f, 1);
			yield return new WaitForSeconds (5.0f);
			C33_RetroEnergy.Activate();
			yield return new WaitForSeconds (2.0f);
			Basket.SetActive(false);
			InventoryManager.AddItem("EDU_Basket");
			yield return new WaitForSeconds (5.0f);
			ParkingMan.transform.localScale = new Vector3(-0.6f, 0.6f, 1);
			yield return new WaitForSeconds (1.0f);
			ParkingMan.SetBool ("isSuccessful", false);
		}

		// The success path lasts 5+2+5+1 = 13 seconds and the fail path 9+2+1 = 12 seconds before
		// movement and UI return.
		MovePlayer.IsStop = false;
		GameScreen.Instance.UI.SetActive (true);
	}
	
	#endregion

	#region Events

	void OnTriggerEnter2D(Collider2D other)
	{
		if (other.transform.name == "EDU" && !C33_RetroEnergy.IsActivated)
		{
			GuardON.SetActive(true);
			Global.Audio.PlayOneShot(AudioManager.Sounds.FX_GUI_ON);
			GameManager.SelectedObject = "EDU_" + transform.name;
		}
	}
	
	void OnTriggerExit2D(Collider2D other)
	{
		if (other.transform.name == "EDU")
		{
			IconBall.SetActive(false);
			GuardON.SetActive(false);
		}
	}

	#endregion

	private void OnDestroy()
	{
		GameScreen.OnInteraction -= GameScreen_OnInteraction;
		InventoryItem.OnUsed -= InventoryItem_OnUsed;
	}
}
