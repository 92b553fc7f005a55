using UnityEngine;

public class C11_NewsPaper : MonoBehaviour
{
	public GameObject NewspaperON;

	private void Awake()
	{
		GameScreen.OnInteraction += new InteractionEventHandler(GameScreen_OnInteraction);
		InventoryItem.OnUsed += new ItemUsedEventHandler(InventoryItem_OnUsed);

		NewspaperON.SetActive(false);
	}

	private void GameScreen_OnInteraction(string selectedObject)
	{
		// Picking up the newspaper adds it under its selection name and then removes this
		// component, so it can be picked up once.
		if (selectedObject == "NICO_Newspaper")
		{
			// Añadimos el objeto en el inventario.
			InventoryManager.AddItem(selectedObject);

			// Ocultamos el icono
			NewspaperON.SetActive(false);

			// SFX
			Global.Audio.PlayOneShot(AudioManager.Sounds.FX_GUI_Interaction);

			// Reseteamos el objeto seleccionado
			GameManager.SelectedObject = string.Empty;

			// Destruimos el script
			Destroy(this);
		}
	}

	private void InventoryItem_OnUsed(string itemName)
	{
		if (GameManager.SelectedObject == "NICO_Newspaper")
		{
			// Ocultamos el icono
			NewspaperON.SetActive(false);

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
			NewspaperON.SetActive(true);

			// SFX
			Global.Audio.PlayOneShot(AudioManager.Sounds.FX_GUI_ON);

			// Seteamos el objeto seleccionado
			GameManager.SelectedObject = "NICO_Newspaper";
		}
	}

	private void OnTriggerExit2D(Collider2D other)
	{
		if (other.transform.name == "NICO")
		{
			// Ocultamos el icono
			NewspaperON.SetActive(false);
		}
	}
	// =========================================================================

	private void OnDestroy()
	{
		GameScreen.OnInteraction -= new InteractionEventHandler(GameScreen_OnInteraction);
		InventoryItem.OnUsed -= new ItemUsedEventHandler(InventoryItem_OnUsed);
	}
}
