/*
 * Plays chapter 1 through the engine loop, checking each scene from load to the next scene and the
 * failure paths of each puzzle. Load registers the builders, loads a scene and steps twice. The
 * helpers then stand in for input: Walk holds a direction button while stepping in 0.02 s ticks,
 * Touch sends paired trigger messages, and Arrive uses the at field so that leaving the last
 * object always comes before entering the next. Act, Use and direct method calls take the place of
 * the action button, item use, UI buttons and animation events. The full-play tests repeat their
 * whole scene after a fresh Load.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>
/// Chapter 1 (NICO) played as the engine would: walking with the HUD's buttons, trigger messages
/// between NICO and what he reaches, the action button, item use, UI buttons and animation events.
/// </summary>
public class Chapter1Tests : World
{
    /// <summary>
    /// Holds the name of the object NICO last entered, or null. Each full-play run resets it,
    /// because its Load replaces the scene's objects.
    /// </summary>
    string at;

    static GameObject Nico => GameObject.Find("NICO");
    static float X => Nico.transform.position.x;
    static GameObject UI => GameScreen.Instance.UI;
    static GameObject Find(string name) => GameObject.Find(name);
    /// <summary>
    /// The true argument includes inactive children, since highlights, icons and windows start
    /// inactive. First throws when no child has the name.
    /// </summary>
    static GameObject Under(string root, string name) => Find(root).GetComponentsInChildren<Transform>(true).First(t => t.gameObject.name == name).gameObject;
    /// <summary>
    /// Shown reads activeSelf, so a child counts as shown even while one of its parents is
    /// inactive.
    /// </summary>
    static bool Shown(string root, string name) => Under(root, name).activeSelf;
    static bool Icon(string name) => Shown("NICO", "Icon_" + name);
    static bool Has(string item) => InventoryManager.GetItem(item) != null;
    static void Use(string item) => InventoryManager.GetItem(item).UseItem();
    /// <summary>
    /// Anim takes the first Animator on the object or below it. For Beck, that is the one on the
    /// Dog child.
    /// </summary>
    static bool Anim(string obj, string flag) => Find(obj).GetComponentInChildren<Animator>().GetBool(flag);

    static void Load(SceneType scene)
    {
        // Register runs before every load, so the builders are in place whichever test runs first.
        // Assertions start only after the two steps.
        Chapter1Scenes.Register();
        Global.LoadScene(scene);
        Engine.Step();
        Engine.Step();
    }

    /// <summary>A trigger message to both NICO and the object, as the physics engine sends it (none for a disabled collider).</summary>
    static void Touch(string message, string name)
    {
        // With a disabled collider, no message is sent to either side.
        if (!Find(name).GetComponent<BoxCollider2D>().enabled) return;
        // NICO receives the object's collider and the object receives NICO's, so each side sees
        // the other. NICO gets the message first.
        Engine.Send(Nico, message, Find(name).GetComponent<BoxCollider2D>());
        Engine.Send(Find(name), message, Nico.GetComponent<BoxCollider2D>());
    }

    static void Enter(string name) => Touch("OnTriggerEnter2D", name);
    static void Stay(string name) => Touch("OnTriggerStay2D", name);
    static void Exit(string name) => Touch("OnTriggerExit2D", name);

    /// <summary>Leaves the last object reached and enters this one.</summary>
    void Arrive(string name)
    {
        // Exit is skipped when there is no last object or it has since been destroyed, such as the
        // gardener after he leaves.
        if (at != null && Find(at) != null) Exit(at);
        Enter(at = name);
    }

    /// <summary>Walks to the object and reaches it.</summary>
    void Visit(string name)
    {
        // Walk may stop short of the object's x, but Arrive still sends the enter message.
        Walk(Find(name).transform.position.x);
        Arrive(name);
    }

    /// <summary>Holds the direction button until NICO reaches x, something stops him or time runs out.</summary>
    static void Walk(float x, float seconds = 30)
    {
        // When x equals X, right is false and the left button is pressed. The loop then ends at
        // once, because X > x fails.
        bool right = x > X;
        if (right) GameScreen.Instance.OnButtonRight_Down(); else GameScreen.Instance.OnButtonLeft_Down();
        // Each step uses 0.02 s of the budget, so 0.5 s allows about 25 steps. The loop ends when
        // NICO reaches or passes x, stops moving, or the budget runs out.
        for (float t = 0; t < seconds && MovePlayer.IsMoving && (right ? X < x : X > x); t += 0.02f) Engine.Step();
        // The button is released however the loop ended.
        GameScreen.Instance.OnButtonUp();
    }

    /// <summary>Clicks the action button, which must be shown.</summary>
    static void Act()
    {
        // The check comes before the press, so a hidden action button fails the test instead of
        // being clicked anyway.
        Assert.True(GameScreen.Instance.ButtonAction.activeInHierarchy);
        GameScreen.Instance.OnButtonAction();
    }

    #region Chapter01_01

    [Fact]
    public void Chapter01_01_StreetPlayedToTheEndTwice()
    {
        for (int run = 0; run < 2; run++)
        {
            at = null;
            Load(SceneType.Chapter01_01);
            Assert.Equal(-37f, X);
            Assert.True(Shown("Tutorial", "Step0") && Shown("Start", "IconStart"));
            Assert.True(Has("NICO_CreditCard") && Has("NICO_CarKey") && Has("NICO_Mobile"));

            Visit("TL_ButtonLeft");
            Act();
            Assert.True(Anim("NicoAnimations", "isUsing"));
            // The end-of-use animation event is called by hand, and 0.3 s runs before the light is
            // checked.
            Find("NicoAnimations").GetComponent<C11_NicoAnimations>().OnUsedAnimation_End();
            Engine.Run(0.3f);
            Assert.True(Shown("TrafficLights", "Light01_Red") && !C11_TrafficLights.IsLightGreen);
            Visit("SideWalkL");
            Stay("SideWalkL");
            // Red for 4 s: not quite long enough to cross; on green he is pushed on to the far kerb.
            Walk(-8);
            // An X between -10 and -9.5 means he came to rest just left of SideWalkR at -9.
            Assert.True(C11_TrafficLights.IsLightGreen && X > -10 && X < -9.5f && UI.activeSelf);

            Visit("Newspaper");
            Act();
            Assert.True(Has("NICO_Newspaper") && Anim("Kioskerman", "isOk"));
            Engine.Send(Find("Kioskerman"), "OnAnimationEnd");
            Assert.False(Anim("Kioskerman", "isOk"));

            Visit("Banner");
            Act();
            Assert.True(Time.timeScale == 0 && Shown("Banner", "WindowBannerUI"));
            Find("Banner").GetComponent<C11_Banner>().WindowBanner_OnButtonContinue();
            Assert.True(Time.timeScale == 1 && !Shown("Banner", "WindowBannerUI"));

            Visit("Gardener");
            // At the gardener the action button is hidden, so the newspaper has to go in as an
            // item.
            Assert.False(GameScreen.Instance.ButtonAction.activeSelf);
            Use("NICO_Newspaper");
            Engine.Step();
            Assert.True(!Has("NICO_Newspaper") && !UI.activeSelf);
            Engine.Run(1.1f);
            Assert.True(Find("Gardener") == null && UI.activeSelf);

            Visit("WaterMachine");
            Act();
            Assert.True(!C11_WaterMachine.IsON && !Find("WaterMachine").GetComponent<AudioSource>().isPlaying);
            Visit("Puddle");
            Stay("Puddle");
            // With the machine off, the puddle leaves speed at 3. With the water running, as in
            // the later test, it drops to 1.
            Assert.Equal(3, MovePlayer.GetSpeed());
            Visit("RampPark");
            Stay("RampPark");
            Assert.True(C11_RampPark.IsOnRamp && !Icon("RampPark"));

            Visit("Table");
            Act();
            // One step passes before the table is out of the scene and in the inventory.
            Engine.Step();
            Assert.True(Has("NICO_Table") && Find("Table") == null);
            Visit("Stairs");
            Use("NICO_Table");
            Engine.Step();
            Assert.True(C11_Stairs.IsTableUsed && Shown("Stairs", "TableRamp") && !Has("NICO_Table"));
            // Walking right across the table ramp reaches the tutorial's last step, Step5.
            Walk(50);
            Assert.True(Shown("Tutorial", "Step5"));

            Visit("LimitRight");
            // After the black screen, one step is needed before the active scene becomes
            // Chapter01_02.
            Host.BlackScreen();
            Engine.Step();
            Assert.Equal("Chapter01_02", SceneManager.GetActiveScene().name);
            Assert.Equal(SceneType.Chapter01_01, Global.PreviousScene);
        }
    }

    [Fact]
    public void Chapter01_01_TrafficLightsKeepNicoOffTheRoadOnGreen()
    {
        // Fixing Unity's random seed keeps the timing of the cars the same from run to run.
        Random.InitState(3);
        Load(SceneType.Chapter01_01);
        Visit("SideWalkL");
        Stay("SideWalkL");
        Assert.True(Shown("SideWalkL", "IconON"));
        Walk(-20, 1);
        // The third argument is a count of decimal places, so X must round to -24.0.
        Assert.Equal(-24, X, 1);

        // Walking on to the road on green: pushed back to the near kerb, the UI hidden meanwhile.
        Exit("SideWalkL");
        GameScreen.Instance.OnButtonRight_Down();
        // The loop steps at most 400 times, stopping as soon as the UI hides, which is when he is
        // caught on the road.
        for (int i = 0; i < 400 && UI.activeSelf; i++) Engine.Step();
        Assert.True(!UI.activeSelf && Icon("DangerCar") && MovePlayer.Left && X > -23);
        Engine.Run(1);
        Assert.True(X < -23 && UI.activeSelf && !Icon("DangerCar") && !MovePlayer.IsMoving);

        // Cars pass while green, each with a sprite of its own.
        bool car = false;
        // GameObject.Find only finds active objects, so car turns true if Car01 is active at any
        // of the five checks, 3 s apart.
        for (int i = 0; i < 5; i++) { Engine.Run(3); car |= Find("Car01") != null; }
        // Under is used here because Car01 may be inactive at this point.
        GameObject car01 = Under("TrafficLights", "Car01");
        Engine.Send(car01, "ChangeSprite");
        Assert.True(car && car01.GetComponent<C11_TrafficCar>().Renderer.sprite != null);

        // The button makes it red for 4 s; on red the buttons cannot be pressed and the road is open.
        Visit("TL_ButtonLeft");
        Act();
        Engine.Run(0.3f);
        Exit("TL_ButtonLeft");
        Enter("TL_ButtonLeft");
        Assert.True(!Shown("TL_ButtonLeft", "ButtonLeftON") && GameManager.SelectedObject == "");
        Walk(-20);
        // A precision of 0 rounds X to a whole number.
        Assert.Equal(-20, X, 0);
        Engine.Run(2);
        // Two seconds later the light is still red and he has stayed on the road. After 1.5 s more
        // it is green again and he has been pushed back past -23.
        Assert.True(!C11_TrafficLights.IsLightGreen && X > -20.1f);
        Engine.Run(1.5f);
        Assert.True(C11_TrafficLights.IsLightGreen && X < -23);
    }

    [Fact]
    public void Chapter01_01_WithoutNewspaperOrTableTheWayStaysClosed()
    {
        Load(SceneType.Chapter01_01);
        Arrive("Gardener");
        Use("NICO_Mobile");
        // Using the mobile at the gardener shows Points, keeps the item and leaves the gardener
        // without a newspaper.
        Assert.True(Icon("Points") && Has("NICO_Mobile") && !C11_Gardener.HasNewspaper && !Shown("Start", "IconStart"));
        Exit("Gardener");
        Use("NICO_Mobile");
        Assert.True(Icon("Points"));
        Arrive("TL_ButtonRight");
        Use("NICO_CarKey");
        Assert.True(Icon("Points") && !Shown("TL_ButtonRight", "ButtonRightON") && GameManager.SelectedObject == "");

        // The water machine without the newspaper: the gardener stops NICO for 2 s, the water runs on.
        Arrive("WaterMachine");
        Act();
        // The machine's action stops NICO, hides the UI and shows the gardener's forbidden icon,
        // and the water keeps running. After 2.1 s control comes back.
        Assert.True(MovePlayer.IsStop && !UI.activeSelf && Shown("Gardener", "IconForbidden") && C11_WaterMachine.IsON);
        Engine.Run(2.1f);
        Assert.True(!MovePlayer.IsStop && UI.activeSelf);

        Arrive("Puddle");
        Stay("Puddle");
        Assert.True(C11_Puddle.IsInside && MovePlayer.GetSpeed() == 1);
        Arrive("RampPark");
        // Moving on from the puddle clears IsInside.
        Assert.True(!C11_Puddle.IsInside && Icon("RampPark"));
        Stay("RampPark");
        Walk(X + 2, 0.5f);
        // Arrive does not move NICO, so he is still at the start. The assertion shows that the
        // short walk on the ramp moved him not at all.
        Assert.Equal(-37, X);

        Arrive("Stairs");
        Assert.True(Icon("DontKnow") && Shown("Stairs", "StairsON"));
        Use("NICO_Mobile");
        Assert.True(Icon("Points") && !C11_Stairs.IsTableUsed);
        Walk(X + 2, 0.5f);
        // Without the table, the stairs hold him at -37 the same way.
        Assert.Equal(-37, X);
    }

    #endregion

    #region Chapter01_02

    [Fact]
    public void Chapter01_02_DogAndPhoneBoothPlayedToTheEndTwice()
    {
        for (int run = 0; run < 2; run++)
        {
            at = null;
            Load(SceneType.Chapter01_02);
            // NICO starts at the Start spot, -53.
            Assert.True(X == -53 && Shown("Start", "IconStart"));

            Visit("HotDogCar");
            Use("NICO_CreditCard");
            Assert.True(Find("WindowHotDogs") != null && Time.timeScale == 0 && !Shown("Start", "IconStart"));
            // Button 3 gives lettuce. The other tests show 1 as the hot dog and 2 as the chips.
            Find("WindowHotDogs").GetComponent<C12_HotDogsWindow>().OnButtonPressed(3);
            Assert.True(Has("NICO_Lettuce") && Time.timeScale == 1 && Find("WindowHotDogs") == null);

            Visit("ToolBox");
            Act();
            Assert.True(Has("NICO_Bar") && !Shown("ToolBox", "BarOFF"));

            Visit("DogDish");
            Use("NICO_Lettuce");
            Assert.True(!UI.activeSelf && MovePlayer.IsStop);
            // The dog takes just over 7 s to eat, and NICO is held for that whole time.
            Engine.Run(7.1f);
            Assert.True(C12_Beck.HasFood && Anim("Beck", "isSleep") && UI.activeSelf && !Has("NICO_Lettuce"));

            Visit("Beck");
            Assert.True(UI.activeSelf && !Anim("Beck", "isAngry"));

            Visit("NicoCar");
            Use("NICO_CarKey");
            // Using the car key before Juan has left shows CarNotAvailable and scares Juan. After
            // 4.1 s NICO is free again.
            Assert.True(Icon("CarNotAvailable") && Find("Juan").GetComponent<Animator>().GetBool("isScared"));
            Engine.Run(4.1f);
            Assert.False(MovePlayer.IsStop);

            Visit("PhoneBooth");
            Assert.True(Shown("PhoneBooth", "IconDontKnow") && !Shown("PhoneBooth", "IconJuanTalking"));
            Use("NICO_Bar");
            // With the car key already used, the bar removes Juan and his car within 1.5 s.
            Engine.Run(1.5f);
            Assert.True(Find("Juan") == null && Find("JuanCar") == null && !Has("NICO_Bar") && UI.activeSelf);

            Visit("NicoCar");
            Use("NICO_CarKey");
            Host.BlackScreen();
            Engine.Step();
            Assert.Equal("Chapter01_03", SceneManager.GetActiveScene().name);
        }
    }

    [Fact]
    public void Chapter01_02_HotDogWindowSellsOneFoodAtATime()
    {
        Load(SceneType.Chapter01_02);
        Arrive("HotDogCar");
        Use("NICO_CreditCard");
        // While the window is open, time is paused and the inventory and pause button are hidden.
        Assert.True(Time.timeScale == 0 && !GameScreen.Instance.Inventory.activeSelf && !GameScreen.Instance.ButtonPause.gameObject.activeSelf);
        Find("WindowHotDogs").GetComponent<C12_HotDogsWindow>().OnButtonPressed(1);
        Assert.True(Has("NICO_HotDog") && Time.timeScale == 1 && GameScreen.Instance.Inventory.activeSelf && GameScreen.Instance.ButtonClues.gameObject.activeSelf);

        Arrive("HotDogCar");
        Use("NICO_CreditCard");
        // A second purchase is refused: the HotDog icon shows, no window opens, and no chips are
        // added.
        Assert.True(Icon("HotDog") && Find("WindowHotDogs") == null && !Has("NICO_Chips"));
        Arrive("HotDogCar");
        Use("NICO_Mobile");
        Assert.True(Icon("Points") && GameManager.SelectedObject == "");
    }

    [Fact]
    public void Chapter01_02_DogPushesNicoBackUntilFedLettuce()
    {
        Load(SceneType.Chapter01_02);
        Walk(12.5f);
        Arrive("Beck");
        Engine.Run(0.5f);
        // Half a second after he arrives at Beck, the dog pushes him back below 12 with the UI
        // hidden.
        Assert.True(!UI.activeSelf && Anim("Beck", "isAngry") && X < 12);
        Engine.Run(1.2f);
        Assert.True(UI.activeSelf && !MovePlayer.IsStop && X > 11.5f);

        foreach (int food in new[] { 1, 2, 3 })
        {
            Arrive("HotDogCar");
            Use("NICO_CreditCard");
            Find("WindowHotDogs").GetComponent<C12_HotDogsWindow>().OnButtonPressed(food);
            Arrive("DogDish");
            // Food 1, 2 and 3 map to the hot dog, chips and lettuce, following the window's
            // buttons.
            Use(food == 1 ? "NICO_HotDog" : food == 2 ? "NICO_Chips" : "NICO_Lettuce");
            Assert.False(Icon("Points"));
            Engine.Run(7.1f);
            Walk(12.5f);
            Arrive("Beck");
            Engine.Run(1.8f);
            // Only the lettuce, food 3, lets him get past x 12.
            Assert.Equal(food == 3, X > 12);
        }
        Assert.True(C12_Beck.HasFood && Anim("Beck", "isSleep"));
    }

    [Fact]
    public void Chapter01_02_JuanLeavesTheBoothOnlyAfterTheCarKey()
    {
        Load(SceneType.Chapter01_02);
        Arrive("ToolBox");
        Act();
        Arrive("PhoneBooth");
        Assert.True(Shown("PhoneBooth", "IconJuanTalking"));
        Use("NICO_Bar");
        Engine.Run(1.5f);
        // Before the car key, the bar does nothing: Juan stays and the bar stays in the inventory.
        Assert.True(Find("Juan") != null && Has("NICO_Bar"));

        Arrive("JuanCar");
        Use("NICO_Mobile");
        Assert.True(Icon("Points") && GameManager.SelectedObject == "NICO_JuanCar");
        Arrive("NicoCar");
        Use("NICO_Mobile");
        Assert.True(Icon("Points") && C12_PhoneBooth.IsUsingPhone);
        Arrive("NicoCar");
        Use("NICO_CarKey");
        Engine.Run(4.1f);
        Arrive("JuanCar");
        Use("NICO_Mobile");
        // Once the car key has been used and 4.1 s have passed, the mobile at JuanCar shows
        // LowBattery and the phone booth is no longer in use.
        Assert.True(Icon("LowBattery") && !C12_PhoneBooth.IsUsingPhone);
    }

    #endregion

    #region Chapter01_03

    [Fact]
    public void Chapter01_03_MallPlayedToTheEndTwice()
    {
        for (int run = 0; run < 2; run++)
        {
            at = null;
            Load(SceneType.Chapter01_03);
            // The camera intro: no control, no HUD, no items until its animation ends.
            Walk(-26, 0.5f);
            // During the intro the walk leaves NICO at -28, the UI is hidden and the camera does
            // not follow him.
            Assert.True(X == -28 && !UI.activeSelf && !Find("Main Camera").GetComponent<FollowPlayer>().enabled);
            // The end of the intro animation is called by hand. After one step the camera's
            // Animator is gone and the credit card is in the inventory.
            Find("Main Camera").GetComponent<C13_CameraAnimation>().OnAnimationEnd();
            Engine.Step();
            Assert.True(UI.activeSelf && Find("Main Camera").GetComponent<Animator>() == null && Has("NICO_CreditCard"));

            Visit("Start");
            Assert.True(Shown("Start", "IconStart"));
            Visit("CashMachine");
            Use("NICO_CreditCard");
            Assert.True(Has("NICO_Money") && MovePlayer.IsStop);
            Find("Normal").GetComponent<C13_NicoAnimations>().OnUsedAnimation_End();
            // Using the card again after the animation event shows Points and leaves NICO free to
            // move.
            Use("NICO_CreditCard");
            Assert.True(Icon("Points") && !MovePlayer.IsStop);

            Visit("ChairShop");
            Act();
            Host.BlackScreen();
            // In the cool chair, speed is 6.
            Assert.True(C13_Nico.HasCoolChair && Find("CoolChair") != null && Find("Normal") == null && MovePlayer.GetSpeed() == 6);

            Visit("BricoDoorOut");
            Act();
            Host.BlackScreen();
            Arrive("BricoDoorIn");
            // He comes out of BricoDoorIn at x 101 with the camera's field of view at 55, and
            // nothing is highlighted or selected.
            Assert.True(X == 101 && Camera.main.fieldOfView == 55 && !Shown("BricoDoorIn", "ON") && GameManager.SelectedObject == "");
            Visit("Toolbox");
            Act();
            Assert.True(!UI.activeSelf && Shown("CoolChair", "Tank_Up"));
            Engine.Run(1.1f);
            Find("CoolChair").GetComponent<C13_NicoAnimations02>().OnUpAnimation_End();
            // The toolbox comes down only after the chair's up animation event, which is called by
            // hand.
            Assert.True(C13_ToolBox.IsDown && Shown("Toolbox", "BoxTable") && UI.activeSelf);

            Visit("BricoCashRegister");
            Use("NICO_CreditCard");
            Assert.True(Shown("BricoCashRegister", "ScreenError") && !Has("NICO_Tools"));
            Use("NICO_Money");
            // The card shows ScreenError; the money buys the tools, clears the box from the table
            // and shows ScreenOk.
            Assert.True(Has("NICO_Tools") && !Shown("Toolbox", "BoxTable") && Shown("BricoCashRegister", "ScreenOk"));

            Visit("BricoDoorIn");
            Act();
            Host.BlackScreen();
            Arrive("BricoDoorOut");
            Visit("ChairShop");
            Act();
            Host.BlackScreen();
            // Going back through the chair shop returns the chair, and Normal is active again.
            Assert.True(!C13_Nico.HasCoolChair && Find("Normal") != null && Shown("ChairShop", "ChairSprite"));

            Visit("Engine");
            Use("NICO_Tools");
            Engine.Step();
            Find("Normal").GetComponent<C13_NicoAnimations>().OnUsedAnimation_End();
            Assert.True(Has("NICO_Engine") && !Has("NICO_Tools") && Shown("Engine", "Wrench"));

            Visit("Ribbon");
            Assert.False(Find("Elevator").GetComponent<BoxCollider2D>().enabled);
            Use("NICO_Engine");
            // The ribbon scene runs for 12 s, after which the ribbon is gone and the lower
            // elevator's collider is enabled.
            Engine.Run(12);
            Assert.True(Find("Ribbon") == null && Find("Elevator").GetComponent<BoxCollider2D>().enabled && UI.activeSelf && !MovePlayer.IsStop);

            // Too heavy for the elevator in the cool chair.
            Visit("ChairShop");
            Act();
            Host.BlackScreen();
            Visit("Elevator");
            Act();
            // The first elevator attempt, made in the chair, only shows Kilograms.
            Assert.True(Icon("Kilograms") && UI.activeSelf);
            Visit("ChairShop");
            Act();
            Host.BlackScreen();
            Visit("Elevator");
            Act();
            Host.BlackScreen();
            Find("Normal").GetComponent<C13_NicoAnimations>().OnUsedAnimation_End();
            // The ride ends at x 5 and y 9, on the upper floor.
            Assert.True(X == 5 && Nico.transform.position.y == 9);
            Arrive("ElevatorUp");
            Visit("MinijobsDoor");
            Act();
            Host.BlackScreen();
            Engine.Step();
            Assert.True(Global.CurrentScene == SceneType.Chapter_End && WindowTips.Chapter == 1);
            // Finishing the mall leads to the chapter end, shows the tips for chapter 1 and saves
            // 2 as the current chapter.
            Assert.Equal(2, new SaveManager().CurrentChapter);
        }
    }

    [Fact]
    public void Chapter01_03_ToolboxNeedsTheCoolChairAndTheGuardHoldsItBack()
    {
        Load(SceneType.Chapter01_03);
        Find("Main Camera").GetComponent<C13_CameraAnimation>().OnAnimationEnd();
        Engine.Step();
        Arrive("CashMachine");
        Use("NICO_Mobile");
        Assert.True(Icon("Points") && !Has("NICO_Money"));

        Arrive("Toolbox");
        Act();
        // Without the cool chair, the toolbox shows the Ladder icon and stays up.
        Assert.True(Icon("Ladder") && !C13_ToolBox.IsDown);
        Arrive("BricoCashRegister");
        // The register's highlight stays off and nothing is selected.
        Assert.True(!Shown("BricoCashRegister", "ON") && GameManager.SelectedObject == "");

        Arrive("ChairShop");
        Act();
        Host.BlackScreen();
        Arrive("Guard");
        Stay("Guard");
        // With NICO in the chair, the guard waits and the short walk left leaves him at -28.
        Assert.True(Anim("Guard", "isWait"));
        Walk(X - 2, 0.5f);
        Assert.Equal(-28, X);
        Exit("Guard");
        Walk(X + 3);
        // After he leaves the guard, the walk right succeeds, and the guard's negative x scale
        // means it has turned around.
        Assert.True(X >= -25 && Find("Guard").transform.localScale.x < 0);

        Arrive("Ribbon");
        Use("NICO_Mobile");
        Assert.True(Icon("Points") && Has("NICO_Mobile") && UI.activeSelf);
    }

    #endregion
}
