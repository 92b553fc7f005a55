/*
 * Handles the player in this scene. Using an item with nothing selected shows the Points icon.
 * After the fader's black screen, if HasDog is set, it switches to the second animation set and
 * enlarges the mask. When a traffic light button reports its index, a coroutine walks the player
 * right to the end of that crossing. Sidewalk triggers call the two-argument SetSpeed while their
 * light is green, and touching Tree stops the player and fades to the next scene.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// C22_ sofia.
/// </summary>
public class C22_Sofia : MonoBehaviour
{
    public static int MAX_SPEED = 4;
    /// <summary>
    /// Reset to false in Awake. C22_TLButton and C22_SofiaAnimations read it to decide whether
    /// crossings and use animations go ahead.
    /// </summary>
    public static bool HasDog;

    public GameObject SofiaAnimations01;
    public GameObject SofiaAnimations02;
    public Transform Mask;
    public static Coroutine AutowalkCoroutine;

    private void Awake()
    {
        GameScreen.OnInteraction += GameScreen_OnInteraction;
        InventoryItem.OnUsed += InventoryItem_OnUsed;
        Fader.OnBlackScreen += Fader_OnBlackScreen;
        C22_TLButton.OnTLButtonPressed += C22_TLButton_OnPressed;

        HasDog = false;

        SofiaAnimations01.SetActive(true);
        SofiaAnimations02.SetActive(false);
        // The mask starts at scale 2 and grows to 2.5 when the dog joins.
        Mask.localScale = new Vector3(2.0f, 2.0f, 1.0f);
        Mask.gameObject.SetActive(true);
    }

    #region EVENTS

    private void GameScreen_OnInteraction(string selectedObject)
    {
        Global.Audio.PlayOneShot(AudioManager.Sounds.FX_GUI_Interaction);
    }

    /// <summary>
    /// Inventorys the item on used.
    /// </summary>
    private void InventoryItem_OnUsed(string itemName)
    {
        if (string.IsNullOrEmpty(GameManager.SelectedObject))
        {
            C22_Icons.Show(C22_IconType.Points);
            return;
        }

        // Vet House Door
        // Nothing to do
        if (GameManager.SelectedObject == "SOFIA_VetDoor" && itemName == "SOFIA_Card")
        {
            return;
        }

        // TL - Buttons
        // Nothing to do
        if (GameManager.SelectedObject.StartsWith("TLButton"))
        {
            return;
        }
    }

    private void Fader_OnBlackScreen()
    {
        if (HasDog == true)
        {
            SofiaAnimations01.SetActive(false);
            SofiaAnimations02.SetActive(true);
            Mask.localScale = new Vector3(2.5f, 2.5f, 1.0f);
        }
    }

    public void C22_TLButton_OnPressed(int index)
    {
        float min = 0.0f;
        float max = 0.0f;
        // The index picks the x range of a crossing. For example, index 2 walks until x reaches 47
        // and stops spawning once x reaches 40. Any other index leaves both values at 0, so the
        // walk loop exits at once unless x is negative.
        switch (index)
        {
            case 01: min = 10.0f; max = 17.0f; break;
            case 02: min = 40.0f; max = 47.0f; break;
            case 03: min = 71.0f; max = 78.0f; break;
            case 04: min = 107.0f; max = 112.0f; break;
        }

        // Arguments go in (max, min) order to match (maxX, midX). Each press overwrites the stored
        // handle.
        AutowalkCoroutine = StartCoroutine(AutoWalkCoroutine(max, min));
    }

    public IEnumerator AutoWalkCoroutine(float maxX, float midX)
    {
        // Input is blocked and the UI hidden for the whole walk. The frame wait comes before the
        // first loop check.
        MovePlayer.Stop();
        MovePlayer.Block = true;
        GameScreen.Instance.UI.SetActive(false);
        yield return new WaitForEndOfFrame();
        while (transform.position.x < maxX)
        {
            if (C22_WindowGame.IsGameON)
            {
                // Each frame sets Right while the speed is positive, so the player keeps walking
                // right without input.
                MovePlayer.Right = (MovePlayer.GetSpeed() > 0.0f);
                if (transform.position.x >= midX)
                {
                    C22_PeopleGenerator.IsGenerating = false;
                }
                yield return new WaitForEndOfFrame();
            }
            else
            {
                // If the window game ends before maxX is reached, the loop stops early and the
                // same cleanup runs.
                break;
            }
        }

        MovePlayer.Block = false;
        MovePlayer.Right = false;
        MovePlayer.SetSpeed(MAX_SPEED);

        // The UI comes back two seconds after control is returned.
        yield return new WaitForSeconds(2.0f);
        GameScreen.Instance.UI.SetActive(true);
    }

    private void Start()
    {
        MovePlayer.SetSpeed(MAX_SPEED);
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.transform.name == "Tree")
        {
            // Speed is set to zero before the fade starts.
            MovePlayer.SetSpeed(0.0f);
            Fader.Out(SceneType.Chapter02_03);
        }
    }

    private void OnTriggerStay2D(Collider2D other)
    {
        // Side Walks
        if (other.transform.name == "SideWalkL")
        {
            // Sidewalk triggers sit two levels below the object holding C22_TrafficLights. The
            // speed call repeats every physics step while the player is inside and the light is
            // green.
            C22_TrafficLights trafficLights = other.transform.parent.parent.GetComponent<C22_TrafficLights>();
            if (trafficLights.IsLightGreen)
            {
                MovePlayer.SetSpeed(MAX_SPEED, 0);
            }
        }

        if (other.transform.name == "SideWalkR")
        {
            C22_TrafficLights trafficLights = other.transform.parent.parent.GetComponent<C22_TrafficLights>();
            if (trafficLights.IsLightGreen)
            {
                MovePlayer.SetSpeed(0, MAX_SPEED);
            }
        }
    }

    private void OnTriggerExit2D(Collider2D other)
    {
        // Every trigger exit hides icons and clears the selection, whatever the object.
        C22_Icons.HideAll();
        GameManager.SelectedObject = string.Empty;

        if (other.transform.name == "SideWalkL" || other.transform.name == "SideWalkR")
        {
            // During the window game the sidewalk speed is not reset on exit.
            if (!C22_WindowGame.IsGameON)
            {
                MovePlayer.SetSpeed(MAX_SPEED);
            }
        }
    }

    private void OnDestroy()
    {
        GameScreen.OnInteraction -= GameScreen_OnInteraction;
        InventoryItem.OnUsed -= InventoryItem_OnUsed;
        Fader.OnBlackScreen -= Fader_OnBlackScreen;
        C22_TLButton.OnTLButtonPressed -= C22_TLButton_OnPressed;
    }

    #endregion EVENTS
}
