using UnityEngine;

public class C11_Stairs : MonoBehaviour
{
	/// <summary>
	/// Static and reset to false in Awake, so a reloaded scene starts with the stairs blocked;
	/// IsOnStairs is not reset there.
	/// </summary>
	public static bool IsTableUsed = false;
	public static bool IsOnStairs = false;

	public GameObject StairsON;
	public GameObject TableRamp;

	// =========================================================================

	private void Awake()
	{
		InventoryItem.OnUsed += new ItemUsedEventHandler(InventoryItem_OnUsed);

		IsTableUsed = false;
		StairsON.SetActive(false);
		TableRamp.SetActive(false);
	}

	private void InventoryItem_OnUsed(string itemName)
	{
		// Only the table opens the stairs; any other item just shows the points icon.
		if (GameManager.SelectedObject == "NICO_Stairs")
		{
			// Poniendo la mesa, podemos acceder a la segunda zona.
			if (itemName == "NICO_Table")
			{
				IsTableUsed = true;

				// Quitamos la mesa del inventario y la colocamos como rampa.
				InventoryManager.RemoveItem(itemName);
				TableRamp.SetActive(true);

				// Ocultamos el icono
				StairsON.SetActive(false);

				// Activamos la velocidad maxima.
				MovePlayer.SetSpeed(C11_Nico.MAX_SPEED);

				// SFX
				Global.Audio.PlayOneShot(AudioManager.Sounds.FX_GUI_Interaction);

				// Ponemos a NICO en animacion using.
				C11_NicoAnimations.Set(C11_AnimationType.Using);

				// Reseteamos el objeto seleccionado
				GameManager.SelectedObject = string.Empty;

				// Ocultamos iconos.
				C11_Icons.HideAll();
			}
			else
			{
				// Mostramos el icono de puntos.
				C11_Icons.Show(C11_IconType.Points);
			}
		}
	}

	private void OnTriggerEnter2D(Collider2D other)
	{
		if (other.transform.name == "NICO")
		{
			if (IsTableUsed == false)
			{
				// Mostramos el icono
				StairsON.SetActive(true);

				// Decelerar
				MovePlayer.SetSpeed(3f, 0f);

				// SFX
				Global.Audio.PlayOneShot(AudioManager.Sounds.FX_GUI_ON);

				// Seteamos el objeto seleccionado
				GameManager.SelectedObject = "NICO_Stairs";

				// Icono indicando que NICO no puede subir.
				C11_Icons.Show(C11_IconType.DontKnow, 2f);
			}
		
			else
			{
				// NICO sube las escaleras.
				IsOnStairs = true;
				// With the table placed the climb runs at speed 2, below the usual 3.
				MovePlayer.SetSpeed(2f);
			}
		}
	}

	private void OnTriggerExit2D(Collider2D other)
	{
		if (other.transform.name == "NICO")
		{
			if (IsTableUsed == false)
			{
				// Ocultamos el icono
				StairsON.SetActive(false);
			}

			// Para evitar desbordar la escalera por el zoom de imagen.
			other.transform.eulerAngles = Vector3.zero;

			// NICO sale de la zona de escaleras.
			IsOnStairs = false;
		}
	}
	// =========================================================================

	private void OnDestroy()
	{
		InventoryItem.OnUsed -= new ItemUsedEventHandler(InventoryItem_OnUsed);
	}
}
