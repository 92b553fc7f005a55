using UnityEngine;

public class C11_Puddle : MonoBehaviour
{
	public static bool IsInside = false;

	private void OnTriggerStay2D(Collider2D other)
	{
		// Se activa cuando NICO este dentro del charco y el agua este funcionando.
		if (other.transform.name == "NICO" && C11_WaterMachine.IsON == true)
		{
			// Only set while the water is on, but cleared on any exit, including by other
			// colliders.
			IsInside = true;

			// Seteamos la velocidad al minimo y realizando un esfuerzo.
			MovePlayer.SetSpeed(1f);

			// Plash !!!
			if (MovePlayer.Left == true || MovePlayer.Right == true)
			{
				Global.Audio.PlayOneShot(AudioManager.Sounds.FX_C11_Puddle, 0.3f);
			}
		}
	}

	private void OnTriggerExit2D(Collider2D other)
	{
		// Se activa al salir del charco.
		IsInside = false;
	}
}
