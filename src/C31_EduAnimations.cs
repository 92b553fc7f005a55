/*
 * Drives the player character's Animator from shared movement state. Each frame the walking flag
 * follows MovePlayer's Left and Right inputs. Using an item or interacting while an object is
 * selected stops movement and starts the using animation, and OnUsedAnimation_End releases the
 * stop and clears that flag again.
 */
using UnityEngine;

public class C31_EduAnimations : MonoBehaviour {

	/// <summary>
	/// Static so PlayUsingAnimation can reach it without an instance; OnEnable assigns it, so it
	/// holds the Animator of the component enabled last.
	/// </summary>
	private static Animator animator;

	void Awake () { 
		InventoryItem.OnUsed += InventoryItem_OnUsed;
		GameScreen.OnInteraction += GameScreen_OnInteraction;
	}

	private void OnEnable(){
		animator = GetComponent<Animator>();
		MovePlayer.IsStop = false;
	}

	private void InventoryItem_OnUsed (string itemName) {
		// With nothing selected, an item use or interaction leaves the player free to walk.
		if(!string.IsNullOrEmpty(GameManager.SelectedObject)){
			MovePlayer.IsStop = true;
			animator.SetBool("isUsing", true);
		}
	}
	
	private void GameScreen_OnInteraction (string selectedObject) {
		if(!string.IsNullOrEmpty(GameManager.SelectedObject)){
			MovePlayer.IsStop = true;
			animator.SetBool("isUsing", true);
		}
	}

	void Update () {
		// While stopped, walking is forced off even if a direction is held, so the walk flag never
		// competes with the using flag.
		if(!MovePlayer.IsStop)
			animator.SetBool("isWalking", MovePlayer.Left || MovePlayer.Right);
		else
			animator.SetBool("isWalking", false);
	}

	public void OnUsedAnimation_End () {
		MovePlayer.IsStop = false;
		animator.SetBool("isUsing", false);
	}
	
	public static void PlayUsingAnimation () {
		Global.Audio.PlayOneShot(AudioManager.Sounds.FX_GUI_Interaction);
		animator.SetBool("isUsing", true);
	}

	void OnDestroy () {
		InventoryItem.OnUsed -= InventoryItem_OnUsed;
		GameScreen.OnInteraction -= GameScreen_OnInteraction;
	}

}
