/*
 * Lets the object named "EDU" give a cushion to an old lady. Entering her trigger highlights her
 * and stores her key in GameManager.SelectedObject. An inventory item used while that key is set
 * is then checked: the cushion is swapped for a candy item and a two-second thanks animation
 * plays, while any other item shows the points icon and clears the selection.
 */
using UnityEngine;
using System.Collections;

public class C32_OldLady : MonoBehaviour
{
	public GameObject OldLadyON;
	/// <summary>
	/// Set once the cushion is given. After that, the trigger no longer highlights her or selects
	/// her.
	/// </summary>
	private bool hasCushion;
	private Animator animator;

	#region Methods

	private void Awake()
	{
		InventoryItem.OnUsed += InventoryItem_OnUsed;
		animator = GetComponent <Animator> ();
	}

	private void InventoryItem_OnUsed(string itemName)
	{
		if (GameManager.SelectedObject == "EDU_OldLady")
		{
			OldLadyON.SetActive(false); // This is for the editor, as this part is not shown if we use the exit trigger

			if (itemName == "EDU_Cushion")
			{
				Global.Audio.PlayOneShot(AudioManager.Sounds.FX_GUI_Interaction);
				C32_EduAnimations.Use();
				hasCushion = true;
				InventoryManager.RemoveItem(itemName);
				InventoryManager.AddItem("EDU_Candy");
				StartCoroutine(GiveThanks());
			} 
			else
			{
				C32_Icons.Show(C32_IconType.Points);
				GameManager.SelectedObject = string.Empty;
			}
		}
	}

	#endregion

	#region Events

	void OnTriggerEnter2D(Collider2D other)
	{
		if (other.transform.name == "EDU" && !hasCushion)
		{
			OldLadyON.SetActive (true);
			Global.Audio.PlayOneShot(AudioManager.Sounds.FX_GUI_ON);
			GameManager.SelectedObject = "EDU_OldLady";
		}
	}

	void OnTriggerExit2D(Collider2D other)
	{
		if (other.transform.name == "EDU")
		{
			OldLadyON.SetActive (false);
		}
	}

	#endregion

	#region IEnumerators
			
	private IEnumerator GiveThanks()
	{
		animator.SetBool ("isThanks", true);
		yield return new WaitForSeconds(2.0f);
		animator.SetBool ("isThanks", false);
	}

	#endregion

	private void OnDestroy()
	{
		InventoryItem.OnUsed -= InventoryItem_OnUsed;
	}
}
