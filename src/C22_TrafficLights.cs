/*
 * Runs a pedestrian crossing with two coroutines that take turns. LightGreen loops while the light
 * is green: it spawns random cars every three seconds and pushes the player back off the road.
 * ChangeLights is started by the button and turns the light red for RedLightTime before restarting
 * LightGreen. Update refreshes IsPlayerOnRoad from the player's x position every frame, and
 * LightGreen reads it between yields. IsLightGreen is set only in SetLights and decides whether a
 * button press is accepted.
 */
using UnityEngine;
using System.Collections;
using System;

public class C22_TrafficLights : MonoBehaviour
{
    private enum LightType { Green, Red };

    public Transform CurrentPlayer;
    public GameObject Light01_Green, Light01_Red, Light02_Green, Light02_Red;
    public GameObject Car01, Car02, Car03;
    public GameObject Waves;
    public AudioSource Acustic, Claxon;
    public float RedLightTime;
    public float MinXRoad, MaxXRoad;

    public bool IsLightGreen { get; set; }
    public bool IsPlayerOnRoad { get; set; }

    void Start ()
    {
        this.Waves.SetActive(false);
        StartCoroutine(LightGreen());
    }

    private void Update()
    {
        // Both bounds are strict, so a player standing exactly at MinXRoad or MaxXRoad counts as
        // off the road.
        IsPlayerOnRoad = CurrentPlayer.position.x > MinXRoad && CurrentPlayer.position.x < MaxXRoad;
    }

    public void OnButtonPressed()
    {
        if (IsLightGreen)
        {
            // This ends the endless LightGreen loop. It also ends a ChangeLights still in its 0.2
            // s delay, because IsLightGreen stays true until that delay is over, so a second quick
            // press starts the red phase over.
            StopAllCoroutines();
            StartCoroutine(ChangeLights());
        }
    }

    public IEnumerator LightGreen()
    {
        this.SetLights(LightType.Green);
        C22_WindowGame.IsGameON = false;

        while (true)
        {
            while(IsPlayerOnRoad)
            {
                MovePlayer.Block = true;

                if (CurrentPlayer.position.x < MaxXRoad)
                {
                    MovePlayer.Left = true;
                    MovePlayer.SetSpeed(8, 0);
                }

                // An enabled Claxon also marks that the player was pushed back, so the block on
                // movement below is lifted only once, after the player leaves the road.
                this.Claxon.enabled = true;
                yield return new WaitForEndOfFrame();
            }

            if (this.Claxon.enabled)
            {
                this.Claxon.enabled = false;
                MovePlayer.Stop();
                MovePlayer.Block = false;
                MovePlayer.SetSpeed(C22_Sofia.MAX_SPEED);
            }

            // Integer Random.Range excludes the upper bound, so each car appears on a roll of 4 to
            // 9: six chances in ten per three-second cycle. Cars are rolled only while the player
            // is off the road.
            this.Car01.SetActive(UnityEngine.Random.Range(0, 10) > 3);
            this.Car02.SetActive(UnityEngine.Random.Range(0, 10) > 3);
            if (this.Car03 != null) this.Car03.SetActive(UnityEngine.Random.Range(0, 10) > 3);

            yield return new WaitForSeconds(3);
            this.Car01.SetActive(false);
            this.Car02.SetActive(false);
            if (this.Car03 != null) this.Car03.SetActive(false);
        }
    }

    private IEnumerator ChangeLights()
    {
        yield return new WaitForSeconds(0.2f); // The visual interaction time of the button

        this.SetLights(LightType.Red);
        this.Car01.SetActive(false);
        this.Car02.SetActive(false);
        if (this.Car03 != null) this.Car03.SetActive(false);
        C22_PeopleGenerator.IsGenerating = true;

        this.Acustic.enabled = true;
        this.Waves.SetActive(true);

        yield return new WaitForSeconds(this.RedLightTime);

        C22_PeopleGenerator.IsGenerating = false;

        this.Acustic.enabled = false;
        this.Waves.SetActive(false);

        // Restarting LightGreen sets the lights green again and sets C22_WindowGame.IsGameON back
        // to false.
        StartCoroutine(LightGreen());
    }

    private void SetLights(LightType type)
    {
        this.IsLightGreen = type == LightType.Green;

        this.Light01_Green.SetActive(type == LightType.Green);
        this.Light02_Green.SetActive(type == LightType.Green);
        this.Light01_Red.SetActive(type == LightType.Red);
        this.Light02_Red.SetActive(type == LightType.Red);
    }
}
