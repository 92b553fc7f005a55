/*
 * Tests the HUD a chapter part gets: the action button, walking buttons, inventory bar, timed
 * clues, pause and exit windows, found secrets, camera following and touch input. Play registers a
 * scene builder that adds the player object plus any extras. It then loads the part, runs two
 * half-second frames and returns the player. HudShown checks the pause button, the clues button
 * and the inventory together. Items lists inventory item names, inactive ones included, in
 * hierarchy order. The tests set static state such as MovePlayer speeds and
 * GameManager.SelectedObject, which the HUD reads every frame.
 */
using System;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The chapter's HUD: action button, walking, inventory, timed clues, pause, exit, secrets, camera, touch.</summary>
public partial class HudTests : World
{
    /// <summary>Loads a chapter part (NICO as player, plus what the test adds) and runs two half-second frames: the HUD's clue clock then reads 0.5 s.</summary>
    static GameObject Play(SceneType scene, Action more = null)
    {
        Host.Register();
        Engine.RegisterScene(scene.ToString(), () => { Host.Chapter("NICO"); more?.Invoke(); });
        Global.LoadScene(scene);
        Engine.Step(0.5f);
        Engine.Step(0.5f);
        return GameObject.Find("NICO");
    }

    static GameScreen Hud => GameScreen.Instance;
    static void HudShown(bool shown)
    {
        Assert.Equal(shown, Hud.ButtonPause.gameObject.activeSelf);
        Assert.Equal(shown, Hud.ButtonClues.gameObject.activeSelf);
        Assert.Equal(shown, Hud.Inventory.activeSelf);
    }
    static string[] Items() => Array.ConvertAll(Hud.Inventory.GetComponentsInChildren<InventoryItem>(true), i => i.ItemName);

    [Fact]
    public void TheHudReplacesItsPlaceholderAndTheActionButtonFollowsTheSelection()
    {
        Play(SceneType.Chapter01_01);
        // The HUD prefab's clone replaces the scene's placeholder object. The part's music also
        // starts at volume 0.2.
        Assert.Null(GameObject.Find("GameScreen"));
        Assert.Equal("GameScreen(Clone)", Hud.gameObject.name);
        Assert.True(Hud.UI.activeInHierarchy);
        Assert.Equal("MUSIC_01_01", Global.Audio.MusicSource.clip.name);
        Assert.True(Global.Audio.MusicSource.isPlaying);
        Assert.Equal(0.2f, Global.Audio.MusicSource.volume);

        string raised = null;
        InteractionEventHandler seen = name => raised = name;
        GameScreen.OnInteraction += seen;
        // Setting a selection shows the action button. Pressing it raises OnInteraction with the
        // selected name and then hides the button.
        GameManager.SelectedObject = "NICO_Newspaper";
        Assert.True(Hud.ButtonAction.activeSelf);
        Hud.OnButtonAction();
        GameScreen.OnInteraction -= seen;
        Assert.Equal("NICO_Newspaper", raised);
        Assert.False(Hud.ButtonAction.activeSelf);
    }

    [Fact]
    public void TheActionButtonHidesForListedNamesWhenClearedAndWhenAnItemIsUsed()
    {
        Play(SceneType.Chapter01_01);
        // Some names, such as the stairs, never show the button. Clearing the selection hides it,
        // and so does using an item while something is selected.
        GameManager.SelectedObject = "NICO_Stairs";
        Assert.False(Hud.ButtonAction.activeSelf);
        GameManager.SelectedObject = "NICO_Banner";
        Assert.True(Hud.ButtonAction.activeSelf);
        GameManager.SelectedObject = null;
        Assert.False(Hud.ButtonAction.activeSelf);
        GameManager.SelectedObject = "NICO_Banner";
        InventoryManager.GetItem("NICO_Mobile").UseItem();
        Assert.False(Hud.ButtonAction.activeSelf);
    }

    [Fact]
    public void EachChapterPartGetsItsUiMusicAndStartingItems()
    {
        // Play can be called again within one test. Each part brings its own starting items, UI
        // state, music clip and volume.
        Play(SceneType.Chapter01_02);
        Assert.Equal(new[] { "NICO_CreditCard", "NICO_CarKey", "NICO_Mobile" }, Items());

        Play(SceneType.Chapter02_01);
        Assert.False(Hud.UI.activeSelf);
        Assert.Equal("MUSIC_02_01", Global.Audio.MusicSource.clip.name);
        Assert.Empty(Items());

        Play(SceneType.Chapter04_02);
        Assert.True(Hud.UI.activeSelf);
        Assert.Equal("MUSIC_04_01", Global.Audio.MusicSource.clip.name);
        Assert.Equal(0.4f, Global.Audio.MusicSource.volume);
        Assert.Equal(new[] { "QUANERIO_Book_ABC" }, Items());
    }

    [Fact]
    public void TheHudButtonsWalkAndTurnThePlayer()
    {
        GameObject nico = Play(SceneType.Chapter01_01);
        // With these speeds the player covers 3 units in a second to the right (0 to 3) and 2 to
        // the left (3 to 1). The x scale changes sign with the direction, and releasing the
        // buttons stops the player where it stands.
        MovePlayer.SetSpeed(2, 3);
        Hud.OnButtonRight_Down();
        Engine.Run(1, 0.25f);
        Assert.Equal(3, nico.transform.position.x, 3);
        Assert.True(nico.transform.localScale.x > 0);
        Hud.OnButtonLeft_Down();
        Engine.Run(1, 0.25f);
        Assert.Equal(1, nico.transform.position.x, 3);
        Assert.True(nico.transform.localScale.x < 0);
        Hud.OnButtonUp();
        Engine.Run(1, 0.25f);
        Assert.Equal(1, nico.transform.position.x, 3);
    }

    [Fact]
    public void WalkingIsBlockedByZeroSpeedStopsTheWindowGameAndDisabling()
    {
        GameObject nico = Play(SceneType.Chapter01_01);
        Func<float> x = () => nico.transform.position.x;
        // Zero speed for the held direction leaves x at 0.
        MovePlayer.SetSpeed(0, 3);
        Hud.OnButtonLeft_Down();
        Engine.Run(1, 0.25f);
        Assert.Equal(0, x(), 3);

        // IsStop freezes a held button, and walking resumes once it is cleared. Stop(1) holds the
        // player for one second: x is still 3 after the first second and 6 after the next.
        MovePlayer.IsStop = true;
        Hud.OnButtonRight_Down();
        Engine.Run(1, 0.25f);
        Assert.Equal(0, x(), 3);
        MovePlayer.IsStop = false;
        Engine.Run(1, 0.25f);
        Assert.Equal(3, x(), 3);

        MovePlayer.Stop(1);
        Hud.OnButtonRight_Down();
        Engine.Run(1, 0.25f);
        Assert.Equal(3, x(), 3);
        Engine.Run(1, 0.25f);
        Assert.Equal(6, x(), 3);

        Hud.OnButtonUp();
        // A press made while C22_WindowGame.IsGameON is set is ignored even after the flag clears.
        // A press made while MovePlayer is disabled takes effect once the component is enabled
        // again (6 to 9).
        C22_WindowGame.IsGameON = true;
        Hud.OnButtonRight_Down();
        C22_WindowGame.IsGameON = false;
        Engine.Run(1, 0.25f);
        Assert.Equal(6, x(), 3);

        nico.GetComponent<MovePlayer>().enabled = false;
        Hud.OnButtonRight_Down();
        Engine.Run(1, 0.25f);
        Assert.Equal(6, x(), 3);
        nico.GetComponent<MovePlayer>().enabled = true;
        Engine.Run(1, 0.25f);
        Assert.Equal(9, x(), 3);
    }

    [Fact]
    public void ItemsAreAddedOnceWithTheirIconUsedAndRemoved()
    {
        Play(SceneType.Chapter02_02);
        Assert.Equal(new[] { "SOFIA_Mobile", "SOFIA_Card" }, Items());
        // A second AddItem of the same name changes nothing, and the new item gets its own icon
        // sprite.
        InventoryManager.AddItem("SOFIA_KeyGreen");
        InventoryManager.AddItem("SOFIA_KeyGreen");
        Assert.Equal(new[] { "SOFIA_Mobile", "SOFIA_Card", "SOFIA_KeyGreen" }, Items());
        Assert.Equal("Item12", InventoryManager.GetItem("SOFIA_KeyGreen").GetComponent<Image>().sprite.name);

        string used = null;
        ItemUsedEventHandler seen = name => used = name;
        InventoryItem.OnUsed += seen;
        // UseItem raises OnUsed with the item's name.
        InventoryManager.GetItem("SOFIA_KeyGreen").UseItem();
        InventoryItem.OnUsed -= seen;
        Assert.Equal("SOFIA_KeyGreen", used);

        // Removal takes effect after one frame, and the remaining items keep their order.
        InventoryManager.RemoveItem("SOFIA_Card");
        Engine.Step();
        Assert.Null(InventoryManager.GetItem("SOFIA_Card"));
        Assert.Equal(new[] { "SOFIA_Mobile", "SOFIA_KeyGreen" }, Items());
    }

    [Fact]
    public void ItemsAreFoundWhileAWindowHidesTheBar()
    {
        Play(SceneType.Chapter01_01);
        // The clues window hides the bar, yet items added and removed meanwhile are in place, with
        // their icons, once the window closes.
        Hud.OnButtonClues_Blue();
        Assert.False(Hud.Inventory.activeInHierarchy);
        InventoryManager.AddItem("NICO_Money");
        InventoryManager.AddItem("NICO_Money");
        InventoryManager.RemoveItem("NICO_CarKey");
        Engine.Step();
        Assert.Equal(new[] { "NICO_CreditCard", "NICO_Mobile", "NICO_Money" }, Items());
        Assert.Equal("Item9", InventoryManager.GetItem("NICO_Money").GetComponent<Image>().sprite.name);
        Hud.WindowClues.GetComponent<WindowClues>().OnButtonContinue();
        Assert.True(InventoryManager.GetItem("NICO_Money").gameObject.activeInHierarchy);
    }

    [Fact]
    public void TheFirstClueUnlocksAfterThirtySecondsAndIsShownInItsWindow()
    {
        Play(SceneType.Chapter01_02);
        WindowClues clues = Hud.WindowClues.GetComponent<WindowClues>();
        // Play has already run 0.5 s on the clue clock, so the clock stands at 29.5 s here, still
        // short. After 15.5 s more (45 s) the first clue is unlocked.
        Engine.Run(29, 0.5f);
        Assert.False(ClueManager.isUnlocked_Clue01);
        Engine.Run(15.5f, 0.5f);
        Assert.True(ClueManager.isUnlocked_Clue01);
        Assert.Equal("ButtonClues1", Hud.ButtonClues.GetComponent<Image>().sprite.name);

        // Opening the clues window pauses the game and hides the HUD. It resets the button sprite,
        // shows the countdown to the next clue, and enables only the first clue.
        Hud.OnButtonClues_Blue();
        Assert.Equal(0, Time.timeScale);
        HudShown(false);
        Assert.Equal("ButtonClues0", Hud.ButtonClues.GetComponent<Image>().sprite.name);
        Assert.Equal("1:15", clues.TextNextClueTime.text);
        Assert.Equal(new[] { true, false, false }, new[] { clues.ButtonClue01.interactable, clues.ButtonClue02.interactable, clues.ButtonClue03.interactable });
        Assert.Equal("Clue1_3", clues.ClueImage.sprite.name);

        clues.OnButtonContinue();
        Assert.Equal(1, Time.timeScale);
        HudShown(true);
        Assert.False(Hud.WindowClues.activeSelf);
    }

    [Fact]
    public void TheClueClockStopsWhilePausedAndTheLastClueHidesTheCountdown()
    {
        Play(SceneType.Chapter03_03);
        WindowClues clues = Hud.WindowClues.GetComponent<WindowClues>();
        // While paused the clock does not advance, even through 200 s. After continuing, the clock
        // reaches 119.5 s (0.5 + 119), where clue one is unlocked, and 120 s, where clue two is.
        Hud.OnButtonPause();
        Engine.Run(200, 1);
        Assert.False(ClueManager.isUnlocked_Clue01);
        Hud.WindowPause.GetComponent<WindowOptions>().OnButtonContinue();
        Engine.Run(119, 0.5f);
        Assert.True(ClueManager.isUnlocked_Clue01);
        Assert.False(ClueManager.isUnlocked_Clue02);
        Engine.Run(0.5f, 0.5f);
        Assert.True(ClueManager.isUnlocked_Clue02);
        // At 299.5 s the countdown reads 0:00. Clue three unlocks on the next half second after
        // the clues window is closed.
        Engine.Run(179.5f, 0.5f);
        Assert.False(ClueManager.isUnlocked_Clue03);
        Hud.OnButtonClues_Blue();
        Assert.Equal("0:00", clues.TextNextClueTime.text);
        clues.OnButtonContinue();
        Engine.Run(0.5f, 0.5f);
        Assert.True(ClueManager.isUnlocked_Clue03);

        // After the last clue, the countdown and its title are hidden, and button index 2 shows
        // clue three's image.
        Hud.OnButtonClues_Blue();
        Assert.True(clues.ButtonClue03.interactable);
        Assert.False(clues.TextNextClueTime.gameObject.activeSelf);
        Assert.False(clues.TextNextClueTitle.activeSelf);
        clues.OnButtonClue(2);
        Assert.Equal("Clue3_8", clues.ClueImage.sprite.name);
    }

    [Fact]
    public void PauseStopsTheGameAndItsSwitchesAreSaved()
    {
        GameObject nico = Play(SceneType.Chapter01_01);
        MovePlayer.SetSpeed(3);
        // The right button is still held when pause is pressed, yet x stays at 0 for the paused
        // second.
        Hud.OnButtonRight_Down();
        Hud.OnButtonPause();
        Assert.Equal(0, Time.timeScale);
        HudShown(false);
        Assert.True(Hud.WindowPause.activeSelf);
        Engine.Run(1);
        Assert.Equal(0, nico.transform.position.x, 3);

        WindowOptions options = Hud.WindowPause.GetComponent<WindowOptions>();
        // A slider at 0 saves its switch as off and sets the mixer group to -80. Moving the music
        // slider back to 1 saves it as on and restores the source volume to 0.2.
        options.MusicSlider.value = 0;
        options.FXSlider.value = 0;
        var saved = new SaveManager();
        Assert.False(saved.AllowMusic);
        Assert.False(saved.AllowSoundFX);
        Global.Audio.MainMixer.GetFloat("MusicVolume", out float music);
        Assert.Equal(-80, music);
        options.MusicSlider.value = 1;
        Assert.True(new SaveManager().AllowMusic);
        Assert.Equal(0.2f, Global.Audio.MusicSource.volume);

        // After Continue, the held button walks the player 3 units in a second.
        options.OnButtonContinue();
        Assert.Equal(1, Time.timeScale);
        HudShown(true);
        Assert.False(Hud.WindowPause.activeSelf);
        Engine.Run(1, 0.25f);
        Assert.Equal(3, nico.transform.position.x, 3);
    }

    [Fact]
    public void TheExitPromptLeavesForTheChapterSelectUnpaused()
    {
        Play(SceneType.Chapter01_01);
        Hud.OnButtonPause();
        Engine.Step();
        WindowOptions options = Hud.WindowPause.GetComponent<WindowOptions>();
        // The exit prompt's No closes it and keeps the game paused. Yes unpauses, and the fade
        // goes to the chapter select.
        options.OnButtonHome();
        WindowExit exit = Hud.WindowExit.GetComponent<WindowExit>();
        Assert.True(Hud.WindowExit.activeSelf);
        Assert.Equal("¿Salir al menu principal?", exit.TextMessage.text);
        Assert.Equal("(Tus progresos no se guardárán)", exit.TextSub.text);
        exit.OnButtonNo();
        Assert.False(Hud.WindowExit.activeSelf);
        Assert.Equal(0, Time.timeScale);

        options.OnButtonHome();
        exit.OnButtonYes();
        Assert.Equal(1, Time.timeScale);
        Host.BlackScreen();
        Engine.Step();
        Assert.Equal(SceneType.Chapters, Global.CurrentScene);
        Assert.NotNull(Host.Find<ChaptersScreen>("ChaptersScreen"));
    }

    [Fact]
    public void PauseWindowsQuitGoBackAndLeaveForOtherScenesUnpaused()
    {
        Play(SceneType.Chapter01_01);
        Hud.OnButtonPause();
        Engine.Step();
        WindowPause pause = Hud.WindowPause.GetComponentInChildren<WindowPause>();
        // The pause window's FX slider also saves its switch and sets the FX mixer group to -80.
        pause.FXSlider.value = 0;
        Assert.False(new SaveManager().AllowSoundFX);
        Global.Audio.MainMixer.GetFloat("FxVolume", out float fx);
        Assert.Equal(-80, fx);
        // Exit Yes asks the application to quit. Back unpauses and hides the window, and credits
        // chosen from the pause screen load unpaused.
        pause.OnButtonExit_Yes();
        Assert.True(Application.QuitCalled);
        pause.OnButtonBack();
        Assert.Equal(1, Time.timeScale);
        Assert.False(pause.gameObject.activeSelf);
        Hud.OnButtonPause();
        Hud.WindowPause.GetComponent<WindowOptions>().OnButtonCredits();
        Host.BlackScreen();
        Engine.Step();
        Assert.Equal(SceneType.Credits, Global.CurrentScene);
        Assert.Equal(1, Time.timeScale);

        Play(SceneType.Chapter01_01);
        Hud.OnButtonPause();
        Engine.Step();
        // The play button of the pause window leaves for the chapter select at time scale 1.
        Hud.WindowPause.GetComponentInChildren<WindowPause>().OnButtonPlay();
        Engine.Step();
        Assert.Equal("Chapters", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void AFoundSecretIsSavedShownAndCountedInTheChapterSelect()
    {
        GameObject item = null;
        // The secret item is placed at x = 5. A press at x = 3 finds nothing, and a press on the
        // item while paused opens nothing.
        Play(SceneType.Chapter01_03, () => (item = Host.Secret(Host.Obj("SecretItem"))).transform.position = new Vector3(5, 0, 0));
        MovePlayer.IsStop = true;
        Press(new Vector3(3, 0, 0));
        GameManager.Pause();
        Press(item.transform.position);
        Assert.False(Hud.WindowSecret.activeSelf);
        GameManager.Resume();
        // After resuming, the press hides the item and clears the selection. The secret window
        // opens with the part's header, image and logo, and the HUD is hidden. Index 2 is saved as
        // found and the secret sound plays once.
        Press(item.transform.position);
        Assert.False(item.activeSelf);
        Assert.Null(InputManager.ItemSelected);
        WindowSecretItem secret = Hud.WindowSecret.GetComponentInChildren<WindowSecretItem>();
        HudShown(false);
        Assert.Equal("Secret item 1-3", secret.TextHeader.text);
        Assert.Equal("You found the secret item of chapter 1, part 3.", secret.TextMessage.text);
        Assert.Equal("Secret2", secret.CurrentImage.sprite.name);
        Assert.Equal("Logo5", secret.CurrentLogo.sprite.name);
        Assert.Equal(Color.white, secret.CurrentLogo.color);
        Assert.Equal(new[] { 0, 0, 1, 0, 0, 0, 0, 0, 0, 0, 0, 0 }, new SaveManager().SecretItemsFound);
        Assert.Contains(AudioManager.Sounds.FX_GUI_Secret, Global.Audio.FXSource.OneShots);

        // Closing the window brings the HUD back and clears the IsStop set at the start of the
        // test.
        secret.OnButtonClose();
        HudShown(true);
        Assert.False(Hud.WindowSecret.activeSelf);
        Assert.False(MovePlayer.IsStop);

        Global.LoadScene(SceneType.Chapters);
        Engine.Step();
        // The chapter select then counts the find in its secrets text.
        Assert.EndsWith("  1/3", Host.Find<TextMeshProUGUI>("TextSecrets").text);
    }

    [Fact]
    public void ASecretWithoutLogoHidesTheLogo()
    {
        Play(SceneType.Chapter04_01);
        // Activating the window is enough for it to record index 9 as found. This part's entry has
        // no logo, so the logo is fully transparent.
        Hud.WindowSecret.SetActive(true);
        Engine.Step();
        WindowSecretItem secret = Hud.WindowSecret.GetComponentInChildren<WindowSecretItem>();
        Assert.Equal("Secret item 4-1", secret.TextHeader.text);
        Assert.Equal(0, secret.CurrentLogo.color.a);
        Assert.Equal(1, new SaveManager().SecretItemsFound[9]);
    }

    [Fact]
    public void TheCameraFollowsThePlayerWithinItsLimitsAndIconsCycle()
    {
        GameObject nico = Play(SceneType.Chapter01_03, () =>
        {
            FollowPlayer follow = Host.Find<FollowPlayer>("Main Camera");
            follow.LimitLeft = -2;
            follow.LimitRight = 10;
            Host.Make<CameraPoints>("PathCamera", null, c =>
            {
                c.CurrentPlayer = GameObject.Find("NICO").transform;
                c.Points = new[] { new Vector3(0, 0, -10), new Vector3(10, 2, -10), new Vector3(20, 2, -20) };
            });
            // The icon cycles through three sprites, one every 0.5 s.
            Host.Make<AutoIcons>("Icons", null, a => { a.Sprites = Host.Sprites("Icon", 3); a.Icon = a.gameObject; a.Time = 0.5f; Host.Add<SpriteRenderer>(a.gameObject); });
        });
        Transform cam = GameObject.Find("Main Camera").transform, path = GameObject.Find("PathCamera").transform;
        SpriteRenderer icon = Host.Find<SpriteRenderer>("Icons");
        Assert.Equal("Icon2", icon.sprite.name);
        MovePlayer.SetSpeed(5);
        Hud.OnButtonRight_Down();
        Engine.Run(1, 0.25f);
        // At speed 5 the player is at x = 5 after a second. The path follows the points by x: 5
        // lies halfway from (0, 0, -10) to (10, 2, -10), giving (5, 1, -10).
        Assert.Equal(new Vector3(5, 2, -20), cam.position);
        Assert.Equal(new Vector3(5, 1, -10), path.position);
        Assert.Equal("Icon1", icon.sprite.name);
        Engine.Run(2, 0.25f);
        // At x = 15 the camera is held at the right limit of 10. The path is halfway from (10, 2,
        // -10) to (20, 2, -20), giving (15, 2, -15).
        Assert.Equal(new Vector3(10, 2, -20), cam.position);
        Assert.Equal(new Vector3(15, 2, -15), path.position);
        Engine.Run(2, 0.25f);
        // Past the last point the path stays at it. Walking far left holds the camera at -2 and
        // the path at the first point's x and z.
        Assert.Equal(new Vector3(20, 2, -20), path.position);
        Hud.OnButtonLeft_Down();
        Engine.Run(6, 0.25f);
        Assert.Equal(new Vector3(-2, 2, -20), cam.position);
        Assert.Equal((0, -10), (path.position.x, path.position.z));

        // With AutoIcons disabled the sprite no longer changes.
        icon.GetComponent<AutoIcons>().enabled = false;
        string shown = icon.sprite.name;
        Engine.Run(2);
        Assert.Equal(shown, icon.sprite.name);
    }

    [Fact]
    public void PressesOnTheInteractionLayerSelectAndReportWhereTheyAre()
    {
        int interaction = LayerMask.NameToLayer("Interaction");
        Play(SceneType.Chapter01_01, () =>
        {
            // Kiosk and Sign are on the Interaction layer, but Sign is tagged Unselectable. Tree
            // stays on the default layer.
            foreach (var (name, x) in new[] { ("Kiosk", 3f), ("Sign", 6f), ("Tree", 9f) })
            {
                GameObject go = Host.Add<BoxCollider2D>(Host.Obj(name)).gameObject;
                go.transform.position = new Vector3(x, 0, 0);
                if (name != "Tree") go.layer = interaction;
                if (name == "Sign") go.tag = "Unselectable";
            }
        });
        GameObject kiosk = GameObject.Find("Kiosk");
        // Presses on the sign and the tree select nothing.
        Press(new Vector3(6, 0, 0));
        Press(new Vector3(9, 0, 0));
        Assert.True(GameObject.Find("Sign") != null && GameObject.Find("Tree") != null && !Hud.WindowSecret.activeSelf);

        // A mouse press near the kiosk selects it. The kiosk is hidden and the secret window
        // opens, and the press point and the selected object are recorded.
        Input.mousePosition = new Vector3(3.2f, 0.1f, 0);
        Input.SetMouseButton(true);
        Engine.Step();
        Assert.True(Hud.WindowSecret.activeSelf && !kiosk.activeSelf);
        Assert.Same(kiosk, InputManager.LastItemSelected);
        Assert.Equal(new Vector3(3.2f, 0.1f, 0), InputManager.LastTouchBegan);
        // A begin counts only in the frame of the press. Moving the mouse reports a move until the
        // next frame.
        Assert.False(InputManager.GetBeginTouched());
        Input.mousePosition = new Vector3(4, 1, 0);
        Assert.True(InputManager.GetMovedTouched());
        Assert.Equal(new Vector3(4, 1, 0), InputManager.TouchPosition);
        Engine.Step();
        Assert.False(InputManager.GetMovedTouched());
        Assert.True(InputManager.GetTouched());
        // Releasing reports an end, ends the touch and resets the touch position to zero.
        Input.SetMouseButton(false);
        Assert.True(InputManager.GetEndedTouched());
        Assert.False(InputManager.GetTouched());
        Assert.Equal(Vector3.zero, InputManager.TouchPosition);
        Engine.Step();

        // While paused, neither a press nor a release is reported.
        GameManager.Pause();
        Input.SetMouseButton(true);
        Assert.False(InputManager.GetTouched());
        Engine.Step();
        Input.SetMouseButton(false);
        Assert.False(InputManager.GetEndedTouched());
    }
}
