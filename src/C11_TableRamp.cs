using UnityEngine;

public class C11_TableRamp : MonoBehaviour
{
	public GameObject TableON;

	// =========================================================================

    private void Awake()
	{
		GameScreen.OnInteraction += new InteractionEventHandler(GameScreen_OnInteraction);
		InventoryItem.OnUsed += new ItemUsedEventHandler(InventoryItem_OnUsed);
	}

	/// <summary>
	/// Picking up the table adds it to the inventory and destroys the whole object; C11_Stairs
	/// later takes it back from there.
	/// </summary>
	private void GameScreen_OnInteraction(string selectedObject)
	{
		if (selectedObject == "NICO_Table")
		{
			InventoryManager.AddItem(selectedObject);

			// SFX
			Global.Audio.PlayOneShot(AudioManager.Sounds.FX_GUI_Interaction);

			// Ponemos a NICO en animacion using.
			C11_NicoAnimations.Set(C11_AnimationType.Using);

			// Destruimos el obstaculo.
			Destroy(base.gameObject);
		}
	}

	private void InventoryItem_OnUsed(string itemName)
	{
		if (GameManager.SelectedObject == "NICO_Table")
		{
			// Ocultamos el icono
			TableON.SetActive(false);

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
			// SFX
			Global.Audio.PlayOneShot(AudioManager.Sounds.FX_GUI_ON);

			// Mostramos el icono
			TableON.SetActive(true);

			// Seteamos el objeto seleccionado
			GameManager.SelectedObject = "NICO_Table";
		}
	}

	/// <summary>
	/// Leaving clears the selection so a later interaction cannot pick up the table from a
	/// distance.
	/// </summary>
	private void OnTriggerExit2D(Collider2D other)
	{
		// Salimos del area de mesa y reseteamos las interacciones.
		if (other.transform.name == "NICO")
		{
			TableON.SetActive(false);
			GameManager.SelectedObject = string.Empty;
		}
	}

	// =========================================================================

	private void OnDestroy()
	{
		GameScreen.OnInteraction -= new InteractionEventHandler(GameScreen_OnInteraction);
		InventoryItem.OnUsed -= new ItemUsedEventHandler(InventoryItem_OnUsed);
	}
}
