/*
 * Moves a man along x depending on which of two windows is open. With only the right one open he
 * walks right to ButtonPosition.x; with only the left one open he walks left to
 * HomelessPosition.x. His state lives in static flags so other scripts can check whether he blocks
 * the button or the homeless man. Update moves him first and then sets the Animator from the new
 * state.
 */
using UnityEngine;

public class C32_BigGuy : MonoBehaviour
{
	public static bool IsOnHomeless;
	public static bool IsOnButton;
	public static bool IsMoving;
	public C32_Window WindowLeft;
	public C32_Window WindowRight;

	public Vector2 ButtonPosition; 
	public Vector2 HomelessPosition;

	public GameObject manON;

	void Start()
	{
		// He starts at the homeless spot, standing still.
		IsOnHomeless = true;
		IsOnButton = false;
		IsMoving = false;
	}

	void Update()
	{
		CheckPosition();
		CheckAnimations();
	}

	public void CheckPosition()
	{
		// With both windows open or both closed, neither branch runs and he does not move that
		// frame.
		if(!WindowLeft.IsOpen && WindowRight.IsOpen){
			// The flags switch once, when the walk begins, so IsOnButton is already true while he
			// is still on his way.
			if(IsOnHomeless) {
				IsOnHomeless = false;
				IsOnButton = true;
				IsMoving = true;
			}
			if(IsMoving){
				MoveRight();
			}
		}

		if(WindowLeft.IsOpen && !WindowRight.IsOpen){
			if(IsOnButton) {
				IsOnHomeless = true;
				IsOnButton = false;
				IsMoving = true;
			}
			if(IsMoving){
				MoveLeft();
			}
		}
	}

	public void MoveLeft()
	{
		Vector3 theScale = transform.localScale;
		if(transform.position.x > HomelessPosition.x){
			// Moves left at 2 units per second with a negative x scale; on arrival the scale turns
			// positive again.
			transform.Translate(-2f * Time.deltaTime, 0f, 0f);
			transform.localScale = new Vector3(-Mathf.Abs(theScale.x), theScale.y, theScale.z);
		}
		else {
			transform.localScale = new Vector3(Mathf.Abs(theScale.x), theScale.y, theScale.z);
			IsMoving = false;
		}
	}

	public void MoveRight()
	{
		Vector3 theScale = transform.localScale;
		// The check is on world x, so the last step can pass ButtonPosition.x by up to one frame's
		// move.
		if(transform.position.x < ButtonPosition.x){
			transform.localScale = new Vector3(Mathf.Abs(theScale.x), theScale.y, theScale.z);
			transform.Translate(2f * Time.deltaTime, 0f, 0f);
		}
		else {
			IsMoving = false;
		}
	}



	private void CheckAnimations()
	{
		Animator ani = GetComponent<Animator>();
		if(IsMoving){
			ani.SetBool("isWalkingHot", true);
			ani.SetBool("isWaitingFresh", false);
		}
		else {
			ani.SetBool("isWalkingHot", false);
			// Standing still, isWaitingFresh is set only when the window over his current spot is
			// open.
			if((IsOnHomeless && !WindowLeft.IsOpen) || (IsOnButton && !WindowRight.IsOpen))
				ani.SetBool("isWaitingFresh", false);
			else
				ani.SetBool("isWaitingFresh", true);
		}
	}

	void OnTriggerEnter2D (Collider2D other) {
		if(IsMoving)
			return;
		
		// No highlight while he walks or while the window over his spot is open.
		if((IsOnHomeless && WindowLeft.IsOpen) || (IsOnButton && WindowRight.IsOpen))
			return;

		if(other.transform.name == "EDU"){
			manON.SetActive(true);
		}
	}
	
	void OnTriggerExit2D (Collider2D other) {
		// Hides on any exit, whatever collider leaves.
		manON.SetActive(false);
	}
}
