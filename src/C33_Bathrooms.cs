/*
 * Runs a bathroom stop that becomes selectable only after the eaten and played flags of C33_Edu
 * are set and before the pee flag is. Interacting sets the pee flag and starts a fade-out. When
 * Fader reports a black screen while this object is still selected, C33_Edu's third animation set
 * replaces the first two and the selection is cleared. Using an inventory item here only shows the
 * points icon.
 */
using UnityEngine;

public class C33_Bathrooms : MonoBehaviour
{
	public GameObject BathON;
	
	#region Methods
	
	private void Awake()
	{
		GameScreen.OnInteraction += GameScreen_OnInteraction;
		InventoryItem.OnUsed += InventoryItem_OnUsed;
		Fader.OnBlackScreen += Fader_OnBlackScreen;
	}

	private void Start()
	{
		BathON.SetActive(false);
	}

	private void GameScreen_OnInteraction (string selectedObject)
	{
		if (selectedObject == "EDU_" + transform.name) // This is for the editor, as this part is not shown if we use the exit trigger
		{
			BathON.SetActive(false);	
			Global.Audio.PlayOneShot(AudioManager.Sounds.FX_GUI_Interaction);
			// Set before the fade so that a later trigger entry can no longer reselect the
			// bathroom; C33_EndLevel also waits on this flag.
			C33_Edu.ClaraHasPee = true;
			Fader.Out();
		}
	}
	
	private void InventoryItem_OnUsed(string itemName)
	{
		if (GameManager.SelectedObject == "EDU_" + transform.name)
		{
			BathON.SetActive(false); // This is for the editor, as this part is not shown if we use the exit trigger
			C33_Icons.Show(C33_IconType.Points);
			GameManager.SelectedObject = string.Empty;
		}
	}

	private void Fader_OnBlackScreen()
	{
		// OnBlackScreen is shared by several objects, so this check keeps fades started by other
		// objects from switching the animations.
		if (GameManager.SelectedObject == "EDU_" + transform.name)
		{
			C33_Edu.Animations01.SetActive(false);
			C33_Edu.Animations02.SetActive(false);
			C33_Edu.Animations03.SetActive(true);
			GameManager.SelectedObject = string.Empty;
		}
	}

	#endregion
	
	#region Events
	
	void OnTriggerEnter2D(Collider2D other)
	{
		if (other.transform.name == "EDU" && C33_Edu.ClaraHasEaten && C33_Edu.ClaraHasPlayed && !C33_Edu.ClaraHasPee)
		{
			BathON.SetActive(true);
			Global.Audio.PlayOneShot(AudioManager.Sounds.FX_GUI_ON);
			GameManager.SelectedObject = "EDU_" + transform.name;
		}
	}
	
	void OnTriggerExit2D(Collider2D other)
	{
		if (other.transform.name == "EDU")
		{
			BathON.SetActive(false);
		}
	}
	
	#endregion
	
	private void OnDestroy()
	{
		GameScreen.OnInteraction -= GameScreen_OnInteraction;
		InventoryItem.OnUsed -= InventoryItem_OnUsed;
		Fader.OnBlackScreen -= Fader_OnBlackScreen;
	}
}
