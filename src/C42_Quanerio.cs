/*
 * Sets up the chapter's player. Awake places it at its starting point and sets its speed. Every
 * trigger it touches first hides the floor icons, then either limits speed at the edges or shows a
 * matching hint icon for five seconds.
 */
using UnityEngine;
using System.Collections;

public class C42_Quanerio : MonoBehaviour {

	public static int MAX_SPEED = 4;
	
	void Awake () {
        this.transform.localPosition = new Vector3(-54.0f, -1.24f, 0);
        MovePlayer.SetSpeed(MAX_SPEED);
    }

    void Start() {
     
			
    }

    /// <summary>
    /// Places the player at x = 15 and adds the four items that C42_Postman uses and checks for.
    /// </summary>
    void StartWithAll() {
        //Position at LimitRight
		this.transform.localPosition = new Vector3(15, -1.24f, 0);

        //Add items
        InventoryManager.AddItem("QUANERIO_BlueFull");
        InventoryManager.AddItem("QUANERIO_Transport_C");
        InventoryManager.AddItem("QUANERIO_Vegetable_B");
        InventoryManager.AddItem("QUANERIO_Country_B");
    }


	void OnTriggerEnter2D (Collider2D other) {
        C42_Icons.HideAll();

        //Limit left
		if (other.transform.name == "LimitLeft"){
            // At LimitLeft the first speed argument is 0 and at LimitRight the second; leaving any
            // trigger restores the single full speed.
            MovePlayer.SetSpeed(0, MAX_SPEED);

        }

        //Limit right
		if (other.transform.name == "LimitRight"){
            MovePlayer.SetSpeed(MAX_SPEED, 0);

        }

        //Mission
        if (other.transform.name == "Mission") {
            C42_Icons.Show(C42_IconType.Mission, 5);
        }

        //Truck
        if (other.transform.name == "Camion") {
            C42_Icons.Show(C42_IconType.Truck, 5);
        }

        //Tomato
        if (other.transform.name == "Tomato") {
            C42_Icons.Show(C42_IconType.Tomato, 5);
        }

        //Holland
        if (other.transform.name == "Holland") {
            C42_Icons.Show(C42_IconType.Holland, 5);
        }
      
    }

	void OnTriggerExit2D (Collider2D other) {
        //Hide icons
        C42_Icons.HideAll();

        //Restore speed
		MovePlayer.SetSpeed(MAX_SPEED);

        //Current object to interact
        GameManager.SelectedObject = string.Empty;
    }

    /// <summary>
    /// Stops the player for two seconds, lets it move again, then fades to Chapter04_02.
    /// </summary>
    IEnumerator EndScene() {
        MovePlayer.IsStop = true;
        yield return new WaitForSeconds(2);

        MovePlayer.IsStop = false;
        Fader.Out(SceneType.Chapter04_02);
    }

}
