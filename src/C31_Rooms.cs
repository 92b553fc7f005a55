/*
 * Counts doors through static calls and turns on just the furniture entry whose list index equals
 * that count.
 */
using UnityEngine;
using System.Collections.Generic;

public class C31_Rooms : MonoBehaviour {

	public GameObject[] DoorDestinations;
	public List<GameObject> furniture;
	public static int DoorsCount;

	void Awake () {
		DoorsCount = 0;
	}

	public static void ResetCount () {
		DoorsCount = 0;
	}

	public static void AddDoor() {
		DoorsCount++;
	}

	public void SetFurniture()
	{
		foreach(var item in furniture)
		{
			// Example: with DoorsCount 2 only furniture[2] stays active; a count past the list's
			// end leaves every entry off.
			item.SetActive(furniture.IndexOf(item) == DoorsCount);
		}
	}
}
