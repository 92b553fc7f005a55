/*
 * Runs the secretary who guards the teacher door through shared static state. When the door
 * reports a forbidden entry she turns angry for two seconds, and approaching her then does
 * nothing. Giving her EDU_Snack swaps it for EDU_Snack2, sets C31_TeacherDoor.IsAllowed and shows
 * a happy icon for two seconds; any other item shows the points icon. Awake resets IsAllowed to
 * false, so the door starts locked whenever this object is created.
 */
using UnityEngine;
using System.Collections;

public class C31_Secretary : MonoBehaviour {

	public GameObject SecretaryON;
	public GameObject IconForbidden;
	public GameObject IconHappy;

	private Animator animator;
	private bool isAngry;

	void Awake () {
		C31_TeacherDoor.OnForbidden += C31_TeacherDoor_OnForbidden;
		InventoryItem.OnUsed += InventoryItem_OnUsed;
		// The Animator sits on the second child.
		animator = transform.GetChild(1).GetComponent<Animator>();
		C31_TeacherDoor.IsAllowed = false;
	}

	private void C31_TeacherDoor_OnForbidden()
	{
		animator.SetBool("isReading", false);
		animator.SetBool("isAngry", true);
		StartCoroutine(AngryCoroutine());
	}
	
	private void InventoryItem_OnUsed (string itemName) {
		// Acts only while she is the selected object, which OnTriggerEnter2D sets.
		if(GameManager.SelectedObject == "EDU_Secretary"){
			SecretaryON.SetActive(false);
			
			if(itemName == "EDU_Snack"){
				Global.Audio.PlayOneShot(AudioManager.Sounds.FX_GUI_Interaction);
				InventoryManager.RemoveItem(itemName);
				InventoryManager.AddItem("EDU_Snack2");
				C31_TeacherDoor.IsAllowed = true;
				StartCoroutine(HappyCoroutine());
			}
			else {
				C31_Icons.Show(C31_IconType.Points);
				// Clearing the selection makes later item uses ignore her until the player walks
				// in again.
				GameManager.SelectedObject = string.Empty;
			}
		}
	}

	IEnumerator AngryCoroutine () {
		IconForbidden.SetActive(true);
		// While true, OnTriggerEnter2D ignores the player, so she cannot be selected during the
		// two seconds.
		isAngry = true;
		yield return new WaitForSeconds(2f);
		isAngry = false;
		IconForbidden.SetActive(false);
		animator.SetBool("isReading", true);
		animator.SetBool("isAngry", false);
	}

	IEnumerator HappyCoroutine () {
		IconHappy.SetActive(true);
		yield return new WaitForSeconds(2f);
		IconHappy.SetActive(false);
	}

	void OnTriggerEnter2D (Collider2D other) {
		if(other.transform.name == "EDU"){
			if(isAngry)
				return;
			
			// The highlight and its sound come only while entry is still forbidden.
			if (!C31_TeacherDoor.IsAllowed) {
				SecretaryON.SetActive(true);
				IconForbidden.SetActive(false);
				Global.Audio.PlayOneShot(AudioManager.Sounds.FX_GUI_ON);
			}
			else {
				IconForbidden.SetActive(false);
			}
			// Set in both branches, so she stays selectable after the door is allowed, only
			// without a highlight.
			GameManager.SelectedObject = "EDU_Secretary";
		}
	}
	
	void OnTriggerExit2D (Collider2D other) {
		if(other.transform.name == "EDU"){
			SecretaryON.SetActive(false);
		}
	}

	void OnDestroy () {
		C31_TeacherDoor.OnForbidden -= C31_TeacherDoor_OnForbidden;
		InventoryItem.OnUsed -= InventoryItem_OnUsed;
	}

}
