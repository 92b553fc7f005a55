/*
 * Shows NICO a banner indicator while he stands in its trigger and marks the banner as the
 * selected object. An interaction then pauses the game and opens the banner window, and the
 * window's Continue button closes it before resuming. Using an inventory item while the banner is
 * selected only shows the Points icon. Event handlers are attached in Awake and detached in
 * OnDestroy.
 */
using UnityEngine;

public class C11_Banner : MonoBehaviour
{
	public GameObject BannerON;
	public GameObject WindowBannerUI;

	private void Awake()
	{
		GameScreen.OnInteraction += new InteractionEventHandler(GameScreen_OnInteraction);
		InventoryItem.OnUsed += new ItemUsedEventHandler(InventoryItem_OnUsed);
	}

	private void Start()
	{
		BannerON.SetActive(false);
		WindowBannerUI.SetActive(false);
	}

	private void GameScreen_OnInteraction(string selectedObject)
	{
		if (selectedObject == "NICO_Banner")
		{
			// Ocultamos el icono
			BannerON.SetActive(false);

			// SFX
			Global.Audio.PlayOneShot(AudioManager.Sounds.FX_GUI_Interaction);

			// Reseteamos objeto e interaccion
			GameManager.SelectedObject = string.Empty;
			// This Pause is paired with the Resume in WindowBanner_OnButtonContinue, so the window
			// must be closed through that button for play to continue.
			GameManager.Pause();

			// Mostrar ventana
			WindowBannerUI.SetActive(true);
		}
	}

	private void InventoryItem_OnUsed(string itemName)
	{
		if (GameManager.SelectedObject == "NICO_Banner")
		{
			// Ocultamos el icono
			BannerON.SetActive(false);

			// Mostramos el iconos direccion bonus
			C11_Icons.Show(C11_IconType.Points);

			// Reseteamos el objeto seleccionado
			GameManager.SelectedObject = string.Empty;
		}
	}

	private void OnTriggerEnter2D(Collider2D other)
	{
		if (other.transform.name == "NICO")
		{
			// Mostramos el icono
			BannerON.SetActive(true);

			// SFX
			Global.Audio.PlayOneShot(AudioManager.Sounds.FX_GUI_ON);

			// Seteamos el objeto seleccionado
			GameManager.SelectedObject = "NICO_Banner";
		}
	}

	private void OnTriggerExit2D(Collider2D other)
	{
		if (other.transform.name == "NICO")
		{
			// Ocultamos el icono
			BannerON.SetActive(false);
		}
	}

	// =========================================================================

	public void WindowBanner_OnButtonContinue()
	{
		// Ocultamos ventana
		WindowBannerUI.SetActive(false);

		// Restauramos juego
		GameManager.Resume();
	}

	// =========================================================================

	private void OnDestroy()
	{
		// A fresh delegate still removes the earlier one, because delegates compare equal by
		// target and method; without this, a destroyed banner would keep receiving events.
		GameScreen.OnInteraction -= new InteractionEventHandler(GameScreen_OnInteraction);
		InventoryItem.OnUsed -= new ItemUsedEventHandler(InventoryItem_OnUsed);
	}
}
