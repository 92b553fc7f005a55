using UnityEngine;

/// <summary>
/// A window that toggles open and closed on interaction; "Window_L" also hides a secret item
/// revealed on its first opening.
/// </summary>
public class C32_Window : MonoBehaviour
{
	#region Variables

	public GameObject WindowOpen;
	public GameObject WindowClosed;
	public GameObject WindowOpenON;
	public GameObject WindowClosedON;
	public GameObject SecretItem;

	public bool IsOpen { get; private set; }

	private bool isSecretDiscovered;

	#endregion

	#region Funcions

	private void Awake()
	{
		GameScreen.OnInteraction += GameScreen_OnInteraction;
		InventoryItem.OnUsed += InventoryItem_OnUsed;

		// The secret item starts hidden so it can only appear through SetWindowOpen.
		if (transform.name == "Window_L") // This window have a secret item
		{
			SecretItem.SetActive (false);
			isSecretDiscovered = false;
		}

		SetWindowOpen(false);
	}

	private void GameScreen_OnInteraction (string selectedObject)
	{
		// Selection keys are "EDU_" plus the object name, so renaming the GameObject breaks the
		// match.
		if (selectedObject == "EDU_" + transform.name) // This is for the editor, as this part is not shown if we use the exit trigger
		{
			Global.Audio.PlayOneShot(AudioManager.Sounds.FX_GUI_Interaction);
			C32_EduAnimations.Use ();
			WindowOpenON.SetActive(false);
			WindowClosedON.SetActive(false);
			IsOpen = !IsOpen;
			SetWindowOpen(IsOpen);
		}
	}

	private void InventoryItem_OnUsed(string itemName)
	{
		if (GameManager.SelectedObject == "EDU_" + transform.name)
		{
			WindowOpenON.SetActive(false); // This is for the editor, as this part is not shown if we use the exit trigger
			WindowClosedON.SetActive(false); // This is for the editor, as this part is not shown if we use the exit trigger
			C32_Icons.Show(C32_IconType.Points);
			GameManager.SelectedObject = string.Empty;
		}
	}

	#endregion

	#region Events
	
	void OnTriggerEnter2D(Collider2D other)
	{
		// No selection while C32_BigGuy moves, so the window cannot be used then.
		if (other.transform.name == "EDU" && !C32_BigGuy.IsMoving)
		{
			// Only the highlight matching the current state is shown.
			WindowOpenON.SetActive (IsOpen);
			WindowClosedON.SetActive (!IsOpen);
			Global.Audio.PlayOneShot(AudioManager.Sounds.FX_GUI_ON);
			GameManager.SelectedObject = "EDU_" + transform.name;
		}
	}
	
	void OnTriggerExit2D(Collider2D other)
	{
		if (other.transform.name == "EDU")
		{
			WindowOpenON.SetActive (false);
			WindowClosedON.SetActive (false);
		}
	}

	private void SetWindowOpen(bool isOpen)
	{
		IsOpen = isOpen;
		WindowOpen.SetActive(IsOpen);
		WindowClosed.SetActive(!IsOpen);

		// The discovered flag makes the reveal happen once; closing the window later leaves the
		// item in place.
		if (transform.name == "Window_L" && isOpen && !isSecretDiscovered)
		{
			SecretItem.SetActive(true);
			isSecretDiscovered = true;
		}
	}

	#endregion

	private void OnDestroy()
	{
		GameScreen.OnInteraction -= GameScreen_OnInteraction;
		InventoryItem.OnUsed -= InventoryItem_OnUsed;
	}
}
