/*
 * Moves one lit light along five lights every five seconds. A green mall stop sign shows while the
 * last light is on, once the driver has the candy. ON, OFF and the sign are static so other
 * scripts can read them, and the display starts OFF.
 */
using UnityEngine;
using System.Collections;

public class C32_Display : MonoBehaviour {

	public GameObject[] Lights;
	public static GameObject ON;
	public static GameObject OFF;
	public static GameObject MallStopGreen;

	private int lightsIndex;

	void Awake () {
		// Children 1 to 3 are used; child 0 is not touched here.
		ON = transform.GetChild(1).gameObject;
		OFF = transform.GetChild(2).gameObject;
		MallStopGreen = transform.GetChild(3).gameObject;
		lightsIndex = 0;
		StartCoroutine(LightsCoroutine());
	}

	void Start () {
		ON.SetActive(false);
		OFF.SetActive(true);
		MallStopGreen.SetActive(false);
	}

	IEnumerator LightsCoroutine ()
	{
		yield return new WaitForSeconds(5f);
		Lights[lightsIndex].SetActive(false);
		// The index runs 0, 1, 2, 3, 4, 0 and so on, so Lights needs at least five entries.
		lightsIndex = lightsIndex == 4 ? 0 : lightsIndex + 1;
		Lights[lightsIndex].SetActive(true);
		MallStopGreen.SetActive(lightsIndex == 4 && C32_Driver.HasCandy);
		// Each run starts the next, repeating every five seconds while the object stays active.
		StartCoroutine(LightsCoroutine());
	}

	public static void SetLightsON () {
		ON.SetActive(true);
		OFF.SetActive(false);
	}
}
