using UnityEngine;

public class C11_TLButtonLeft : MonoBehaviour
{
	public GameObject ButtonLeftON;

	// =========================================================================

    private void Awake()
	{
		GameScreen.OnInteraction += new InteractionEventHandler(GameScreen_OnInteraction);
		InventoryItem.OnUsed += new ItemUsedEventHandler(InventoryItem_OnUsed);

		ButtonLeftON.SetActive(false);
	}

	/// <summary>
	/// Pressing the crossing button only acts while the light is green; on red the interaction is
	/// ignored and the selection kept.
	/// </summary>
	private void GameScreen_OnInteraction(string curentObject)
	{
		if (curentObject == "TL_ButtonLeft")
		{
			// Podemos interactuar con el boton cuando el semaforo esta VERDE.
			if (C11_TrafficLights.IsLightGreen == true)
			{
				// Ocultamos el icono
				ButtonLeftON.SetActive(false);

				// SFX
				Global.Audio.PlayOneShot(AudioManager.Sounds.FX_GUI_Interaction);

				// Ponemos a NICO en animacion using.
				C11_NicoAnimations.Set(C11_AnimationType.Using);

				// Reseteamos el objeto seleccionado
				GameManager.SelectedObject = string.Empty;
			}
		}
	}

	private void InventoryItem_OnUsed(string itemName)
	{
		if (GameManager.SelectedObject == "TL_ButtonLeft")
		{
			// Ocultamos el icono
			ButtonLeftON.SetActive(false);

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
			// The button can only be selected while the light is green.
			if (C11_TrafficLights.IsLightGreen == true)
			{
				// Mostramos el icono
				ButtonLeftON.SetActive(true);

				// SFX
				Global.Audio.PlayOneShot(AudioManager.Sounds.FX_GUI_ON);

				// Seteamos el objeto seleccionado
				GameManager.SelectedObject = "TL_ButtonLeft";
			}
		}
	}

	private void OnTriggerExit2D(Collider2D other)
	{
		if (other.transform.name == "NICO")
		{
			// Ocultamos el icono
			ButtonLeftON.SetActive(false);
		}
	}

	// =========================================================================

	private void OnDestroy()
	{
		GameScreen.OnInteraction -= new InteractionEventHandler(GameScreen_OnInteraction);
		InventoryItem.OnUsed -= new ItemUsedEventHandler(InventoryItem_OnUsed);
	}
}
