/*
 * Runs the food-choice window opened by the hot-dog stand. Enabling it hides the pause, clues and
 * inventory controls and pauses the game. A button press adds the chosen food, resumes the game,
 * restores those controls and hides the window.
 */
using UnityEngine;

public class C12_HotDogsWindow : MonoBehaviour 
{
	void OnEnable()
	{
        GameScreen.Instance.ButtonPause.gameObject.SetActive(false);
        GameScreen.Instance.ButtonClues.gameObject.SetActive(false);
        GameScreen.Instance.Inventory.SetActive(false);
        GameManager.Pause();
	}

    //1 hotdog, 2 chips, 3 lettuce
	public void OnButtonPressed(int item)
	{
        // Values outside 1 to 3 add nothing but still close the window and resume the game.
        switch (item)
        {
            case 1:
                InventoryManager.AddItem("NICO_HotDog");
                break;
            case 2:
                InventoryManager.AddItem("NICO_Chips");
                break;
            case 3:
                InventoryManager.AddItem("NICO_Lettuce");
                break;
            default:
                break;
        }
		Global.Audio.PlayOneShot(AudioManager.Sounds.FX_GUI_Interaction);
        GameManager.Resume();
        GameScreen.Instance.ButtonPause.gameObject.SetActive(true);
        GameScreen.Instance.ButtonClues.gameObject.SetActive(true);
        GameScreen.Instance.Inventory.SetActive(true);
        gameObject.SetActive(false);
	}


}
