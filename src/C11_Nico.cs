/*
 * Places NICO at the chapter start with full speed, then adjusts his speed from the triggers he
 * touches: scene limits, traffic-light sidewalks and neighbours. Leaving any trigger undoes these
 * changes, and reaching the right limit fades to the next scene.
 */
using UnityEngine;

public class C11_Nico : MonoBehaviour
{
	public static int MAX_SPEED = 3;

	// =========================================================================

	private void Awake()
	{
		InventoryItem.OnUsed += new ItemUsedEventHandler(InventoryItem_OnUsed);

		base.transform.localPosition = new Vector3(-37f, -1.1f, 0f);
		MovePlayer.SetSpeed(MAX_SPEED);
	}

	private void InventoryItem_OnUsed(string itemName)
	{
		// An item used while no object is selected shows the Points icon.
		if (string.IsNullOrEmpty(GameManager.SelectedObject) == true)
		{
			C11_Icons.Show(C11_IconType.Points);
		}
	}

	// =========================================================================

	private void OnTriggerEnter2D(Collider2D other)
	{
		C11_Icons.HideAll();

		if (other.transform.name == "LimitLeft")
		{
			// Zeroes the first of the two speeds and keeps MAX_SPEED for the second, until
			// OnTriggerExit2D restores the single speed.
			MovePlayer.SetSpeed(0f, MAX_SPEED);
		}

		if (other.transform.name == "LimitRight")
		{
			MovePlayer.SetSpeed(0f);

			Fader.Out(SceneType.Chapter01_02);
		}
	}

	private void OnTriggerStay2D(Collider2D other)
	{
		#region Limits 

		// Ocultamos los iconos al pasar junto a los vecinos.
		if (other.name == "Gardener" || other.name == "Kioskerman")
		{
			if (MovePlayer.Left == true || MovePlayer.Right == true)
			{
				C11_Icons.HideAll();
			}
		}

		// Limites semaforo acera izquierda
		if (other.transform.name == "SideWalkL")
		{
			// While the light is red the speed is left as it was, so only a green light changes it
			// here.
			if (C11_TrafficLights.IsLightGreen == true)
			{
				MovePlayer.SetSpeed(MAX_SPEED, 0f);
			}
		}

		// Limites semaforo acera derecha
		if (other.transform.name == "SideWalkR")
		{
			if (C11_TrafficLights.IsLightGreen == true)
			{
				MovePlayer.SetSpeed(0f, MAX_SPEED);
			}
		}
		#endregion
	}

	private void OnTriggerExit2D(Collider2D other)
	{
		// Runs for any trigger, so each zone's speed change and selection last only while NICO is
		// inside it.
		C11_Icons.HideAll();
		MovePlayer.SetSpeed(MAX_SPEED);
		GameManager.SelectedObject = string.Empty;
	}

	// =========================================================================

	private void OnDestroy()
	{
		InventoryItem.OnUsed -= new ItemUsedEventHandler(InventoryItem_OnUsed);
	}
}
