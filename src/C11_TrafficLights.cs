/*
 * Runs the street crossing. A green-light loop spawns cars and, whenever the player stands on the
 * road, pushes them off it. A button interaction switches to a four-second red phase, after which
 * green resumes. The static IsLightGreen and IsPlayerOnRoad flags are shared with other scripts;
 * Update refreshes IsPlayerOnRoad each frame and the loop reads it. An interaction stops all
 * coroutines before starting ChangeLights, so the green loop and the red phase never run together.
 */
using UnityEngine;
using System.Collections;

public class C11_TrafficLights : MonoBehaviour 
{
    enum LightType
    {
        Green,
        Red
    }

    public static bool IsLightGreen;
    public static bool IsPlayerOnRoad;

    public Transform CurrentPlayer;
	public GameObject IconDangerCar;
	public GameObject Light01_Green;
	public GameObject Light01_Red;
	public GameObject Light02_Green;
	public GameObject Light02_Red;
    public GameObject Car01;
    public GameObject Car02;
    public AudioSource Acustic;
    public AudioSource Claxon;

    private void Awake()
    {
        GameScreen.OnInteraction += GameScreen_OnInteraction;
    }

    private void GameScreen_OnInteraction(string selectedObject)
    {
        // StartsWith matches every object whose name begins with TL_Button, such as
        // TL_ButtonRight; presses while red are ignored.
        if (selectedObject.StartsWith("TL_Button") && IsLightGreen)
        {
            StopAllCoroutines();
            StartCoroutine(ChangeLights());
        }
    }

    void Start()
    {
        StartCoroutine(LightGreen());
    }

	void Update()
	{
		// The road spans x from -23 to -10, both ends included.
		IsPlayerOnRoad = CurrentPlayer.position.x >= -23f && CurrentPlayer.position.x <= -10f;
	}

	public IEnumerator LightGreen()
	{
		SetLights(LightType.Green);
		while(true)
		{
			while(IsPlayerOnRoad)
			{
				MovePlayer.Block = true;
				GameScreen.Instance.UI.SetActive(false);
                // The midpoint -16.5 picks the push direction: a player at x = -20 is pushed left
                // and one at x = -12 is pushed right.
                if (CurrentPlayer.position.x < -16.5f)
                {
                    MovePlayer.Left = true;
                    MovePlayer.Right = false;
                    MovePlayer.SetSpeed(6f, 0f);
                }
                if (CurrentPlayer.position.x >= -16.5f)
                {
                    MovePlayer.Left = false;
                    MovePlayer.Right = true;
                    MovePlayer.SetSpeed(0f, 6f);
                }
                Claxon.enabled = true;
				IconDangerCar.SetActive(true);
				// About 0.01 s per pass, so the push is reapplied roughly every frame until the
				// player is off the road.
				yield return new WaitForSeconds(0.01f);
			}
			// Claxon.enabled marks that a push happened, so control and UI are restored once
			// rather than every cycle.
			if(Claxon.enabled)
			{
				Claxon.enabled = false;
				IconDangerCar.SetActive(false);
				MovePlayer.Stop(); 
				MovePlayer.Block = false;
				MovePlayer.SetSpeed(C11_Nico.MAX_SPEED);
				GameScreen.Instance.UI.SetActive(true);
			}
			// Each car appears with a 6-in-10 chance: Random.Range(0, 10) gives 0 to 9, and 4 to 9
			// pass.
			Car01.SetActive(Random.Range(0, 10) > 3);
			Car02.SetActive(Random.Range(0, 10) > 3);
			yield return new WaitForSeconds(3.0f);
			Car01.SetActive(false);
			Car02.SetActive(false);
		}
	}

	IEnumerator ChangeLights()
	{
        yield return new WaitForSeconds(0.2f);
		SetLights(LightType.Red);
		Car01.SetActive(false);
		Car02.SetActive(false);
		Acustic.enabled = true;
		yield return new WaitForSeconds(4.0f);
		Acustic.enabled = false;
		// Starting LightGreen again sets the lights back to green and restarts the loop.
		StartCoroutine(LightGreen());
	}

	void SetLights(LightType type)
	{
        IsLightGreen = type == LightType.Green;
        Light01_Green.SetActive(type == LightType.Green);
		Light02_Green.SetActive(type == LightType.Green);
		Light01_Red.SetActive(type == LightType.Red);
		Light02_Red.SetActive(type == LightType.Red);
	}

    private void OnDestroy()
    {
        GameScreen.OnInteraction -= GameScreen_OnInteraction;
    }

}
