using UnityEngine;

public class C11_RampPark : MonoBehaviour
{
	public static bool IsOnRamp = false;

	private void OnTriggerEnter2D(Collider2D other)
	{
		if (other.transform.name == "NICO")
		{
			if (C11_WaterMachine.IsON == true)
			{
				C11_Icons.Show(C11_IconType.RampPark);
				return;
			}
		}
	}

	private void OnTriggerStay2D(Collider2D other)
	{
		// Se activa cuando NICO esta en la rampa.
		if (other.transform.name == "NICO")
		{
			if (C11_WaterMachine.IsON == true)
			{
				// Bajar por la rampa a gran velocidad.
				MovePlayer.SetSpeed(3f, 0f);
			}
			else IsOnRamp = true;
		}
	}

	private void OnTriggerExit2D(Collider2D other)
	{
		// Se activa al salir de la rampa.
		if (other.transform.name == "NICO")
		{
			IsOnRamp = false;
		}
	}
}
