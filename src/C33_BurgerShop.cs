/*
 * Controls a shop entrance that is blocked by a group of characters until C33_RetroEnergy is
 * activated. While the eaten flag of C33_Edu is unset, entering the trigger highlights and selects
 * the shop. Interacting before activation plays a two-second blocking scene with two forbidden
 * icons; after activation it opens the shop window object instead. The activation event hides the
 * group, and any inventory item used here only shows the points icon.
 */
using UnityEngine;
using System.Collections;

public class C33_BurgerShop : MonoBehaviour
{
	#region Variables
	
	public GameObject BurgerShopON;
	public GameObject FrikiBoys;
	public GameObject FrikiBoys_IconForbidden01;
	public GameObject FrikiBoys_IconForbidden02;
	public GameObject WindowMcDonalds;
	
	#endregion
	
	#region Methods
	
	private void Awake()
	{
		GameScreen.OnInteraction += GameScreen_OnInteraction;
		InventoryItem.OnUsed += InventoryItem_OnUsed;
		C33_RetroEnergy.OnActivated += C33_RetroEnergy_OnActivated;
	}

	private void Start()
	{
		FrikiBoys.SetActive(true);
	}

	private void GameScreen_OnInteraction (string selectedObject)
	{
		if (selectedObject == "EDU_" + transform.name) // This is for the editor, as this part is not shown if we use the exit trigger
		{
			BurgerShopON.SetActive(false);

			if (!C33_RetroEnergy.IsActivated)
			{
				StartCoroutine(FrikiBoys_Angry());
			}
			else
			{
				Global.Audio.PlayOneShot(AudioManager.Sounds.FX_GUI_Interaction);
				WindowMcDonalds.SetActive(true);
			}
		}
	}
	
	private void InventoryItem_OnUsed(string itemName)
	{
		if (GameManager.SelectedObject == "EDU_" + transform.name)
		{
			BurgerShopON.SetActive(false); // This is for the editor, as this part is not shown if we use the exit trigger
			C33_Icons.Show(C33_IconType.Points);
			GameManager.SelectedObject = string.Empty;
		}
	}

	/// <summary>
	/// Hides the group as soon as the energy is activated, whether or not the shop was ever
	/// visited.
	/// </summary>
	private void C33_RetroEnergy_OnActivated ()
	{
		FrikiBoys.SetActive(false);
	}
	
	#endregion
	
	#region IEnumerators
	
	/// <summary>
	/// Freezes movement and hides the game UI while both forbidden icons show for two seconds, then
	/// undoes all four changes.
	/// </summary>
	private IEnumerator FrikiBoys_Angry()
	{
		MovePlayer.IsStop = true;
		GameScreen.Instance.UI.SetActive(false);
		
		FrikiBoys_IconForbidden01.SetActive(true);
		FrikiBoys_IconForbidden02.SetActive(true);
		yield return new WaitForSeconds(2f);
		
		FrikiBoys_IconForbidden01.SetActive(false);
		FrikiBoys_IconForbidden02.SetActive(false);
		
		GameScreen.Instance.UI.SetActive(true);
		MovePlayer.IsStop = false;
	}
	
	#endregion
	
	#region Events
	
	void OnTriggerEnter2D(Collider2D other)
	{
		// Once the eaten flag is set, the shop can no longer be highlighted or selected.
		if (other.transform.name == "EDU" && !C33_Edu.ClaraHasEaten)
		{
			BurgerShopON.SetActive(true);
			Global.Audio.PlayOneShot(AudioManager.Sounds.FX_GUI_ON);
			GameManager.SelectedObject = "EDU_" + transform.name;
		}
	}
	
	void OnTriggerExit2D(Collider2D other)
	{
		if (other.transform.name == "EDU")
		{
			BurgerShopON.SetActive(false);
		}
	}
	
	#endregion

	private void OnDestroy()
	{
		GameScreen.OnInteraction -= GameScreen_OnInteraction;
		InventoryItem.OnUsed -= InventoryItem_OnUsed;
		C33_RetroEnergy.OnActivated -= C33_RetroEnergy_OnActivated;
	}
}
