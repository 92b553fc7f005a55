/*
 * Plays chapter 3's school, bus and shopping-centre scenes through the World test helpers,
 * asserting which objects are active, where EDU stands, what is selected and which items are held.
 * The constructor clears the static selection, and each test starts its scene through Load before
 * it touches anything. Most interactions follow the same rhythm: Touch an object, then Act or Use
 * an item, then UsedEnd, then Touch the same object with false. Timed behaviour is driven by
 * Engine.Run for fixed spans or by Until with an upper limit. PowerUp, Burger and Pay hold steps
 * shared by the centre tests, and fixed Random seeds precede each burger game.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using static Chapter3Scenes;

public class Chapter3Tests : World
{
    /// <summary>
    /// Looked up by name on every access, so it always reflects the current scene; GameObject.Find
    /// gives null when no active object has that name.
    /// </summary>
    static GameObject Edu => GameObject.Find("EDU");
    static string Selected => GameManager.SelectedObject;

    /// <summary>
    /// xUnit builds a new instance for every test, so this clears the static selection that a
    /// previous test may have left behind.
    /// </summary>
    public Chapter3Tests() => GameManager.SelectedObject = string.Empty;

    /// <summary>
    /// Registers the scene builders before loading. The two engine steps after the load run before
    /// the test's first touch or assertion.
    /// </summary>
    static void Load(SceneType scene)
    {
        Register();
        Global.LoadScene(scene);
        Engine.Step();
        Engine.Step();
    }

    /// <summary>
    /// Holds the right or left button for the given time, then releases it so that EDU stops before
    /// the next step.
    /// </summary>
    static void Walk(bool right, float seconds)
    {
        if (right) GameScreen.Instance.OnButtonRight_Down(); else GameScreen.Instance.OnButtonLeft_Down();
        Engine.Run(seconds);
        GameScreen.Instance.OnButtonUp();
    }

    #region Chapter03_01

    [Fact]
    public void School_PlayedToClaraAndTheBus()
    {
        Load(SceneType.Chapter03_01);
        // Entering the teachers' door before the secretary has her snack only shows the forbidden
        // icon.
        Touch("TeacherDoor"); Act(); UsedEnd(); Touch("TeacherDoor", false);
        Assert.True(On("IconForbidden"));

        Touch("Children");
        // Until polls with a limit of 12. Once the children have scared EDU, he must end up beyond
        // x = -30, no longer moving left, no longer blocked, and with no message shown.
        Assert.True(Until(() => C31_Children.HaveEduScared, 12));
        Assert.True(Edu.transform.position.x < -30 && !MovePlayer.Left && !MovePlayer.Block && !On("Message01"));
        Touch("Children", false);

        // Wallet on the machine gives a snack, and the snack given to the secretary comes back as
        // EDU_Snack2 while the wallet stays.
        Touch("ChocMachine"); Use("EDU_Wallet"); UsedEnd(); Touch("ChocMachine", false);
        Touch("Secretary"); Use("EDU_Snack"); UsedEnd(); Touch("Secretary", false);
        Assert.True(Item("EDU_Snack2") && Item("EDU_Wallet") && On("IconHappy"));
        // EDU_Snack is only gone after one more step.
        Engine.Step();
        Assert.Null(Item("EDU_Snack"));

        // With the snack delivered, the door leads to the teachers' room and places EDU at x =
        // 100.
        Touch("TeacherDoor"); Act(); UsedEnd(); Host.BlackScreen(); Touch("TeacherDoor", false);
        Assert.Equal(100, Edu.transform.position.x);
        Assert.True(On("BioTeacher") && On("GymTalk") && !On("Hallway"));
        Touch("BioTeacher"); Act(); Touch("BioTeacher", false);
        // Talking to the bio teacher stops the player and hides the UI; both come back after 1.5 s
        // and UsedEnd.
        Assert.True(On("KidsTeacher") && MovePlayer.IsStop && !GameScreen.Instance.UI.activeSelf);
        Assert.True(Host.Find<Animator>("Bonnet").GetBool("isCrying"));
        Engine.Run(1.5f); UsedEnd();
        Assert.True(!On("BioTeacher") && !MovePlayer.IsStop && GameScreen.Instance.UI.activeSelf);

        // The stairs stop the player, and after the black screen EDU stands at x = 200 in the
        // doors room.
        Touch("Stairs");
        Assert.True(MovePlayer.IsStop);
        Host.BlackScreen();
        Assert.True(On("DoorsRoom") && !On("TeachersRoom") && Edu.transform.position.x == 200);
        // From x = 200, Door_Down cannot be selected; after walking right for 2.5 s Door_1 can,
        // and it leads to Furniture1 at x = 230.
        Touch("Door_Down"); Assert.Empty(Selected); Touch("Door_Down", false);
        Walk(true, 2.5f);
        Touch("Door_1"); Act(); UsedEnd(); Host.BlackScreen(); Touch("Door_1", false);
        Assert.True(On("Furniture1") && !On("Furniture0") && Edu.transform.position.x == 230);
        Touch("Door_2"); Assert.Empty(Selected); Touch("Door_2", false);
        // Door_Down leads back to Furniture0 and places EDU at x = 25.
        Touch("Door_Down"); Act(); UsedEnd(); Host.BlackScreen(); Touch("Door_Down", false);
        Assert.True(On("Furniture0") && Edu.transform.position.x == 25);

        // After the teachers' room the children no longer push EDU to the left.
        Touch("Children"); Engine.Step();
        Assert.False(MovePlayer.Left);
        Touch("Children", false);
        // Clara waits 2.9 s into her scene with the player stopped; 0.2 s later the black screen
        // leads to Chapter03_02, with Chapter03_01 recorded as the previous scene.
        Touch("Clara"); Engine.Run(2.9f);
        Assert.True(MovePlayer.IsStop && Host.Find<Animator>("ClaraSprite").GetBool("isWaiting"));
        Engine.Run(0.2f); Host.BlackScreen(); Engine.Step(); Engine.Step();
        Assert.Equal("Chapter03_02", SceneManager.GetActiveScene().name);
        Assert.Equal(SceneType.Chapter03_01, Global.PreviousScene);
    }

    [Fact]
    public void School_WrongItemsTheForbiddenDoorTheWallAndThePush()
    {
        Load(SceneType.Chapter03_01);
        // Using the wallet with nothing touched replaces the opening Sofia icon with the points
        // icon.
        Assert.True(On("IconSofia"));
        Use("EDU_Wallet");
        Assert.True(On("Icon_Points") && !On("IconSofia"));

        // A wrong item on the secretary only shows the points icon: the wallet stays and the
        // selection is cleared.
        Touch("Secretary"); Use("EDU_Wallet"); UsedEnd();
        Assert.True(On("Icon_Points") && Item("EDU_Wallet"));
        Assert.Empty(Selected);
        Touch("Secretary", false);

        Touch("TeacherDoor"); Use("EDU_Wallet"); UsedEnd();
        Assert.True(On("Icon_Points"));
        Touch("TeacherDoor", false);
        // Without the snack, the door makes the lady angry and the hallway stays in place; she
        // returns to reading about 2.1 s later.
        Touch("TeacherDoor"); Act(); UsedEnd(); Touch("TeacherDoor", false);
        Animator lady = Host.Find<Animator>("Lady");
        Assert.True(lady.GetBool("isAngry") && On("Hallway") && !On("TeachersRoom"));
        // While she is angry, the secretary does not light up.
        Touch("Secretary");
        Assert.False(On("SecretaryON"));
        Touch("Secretary", false);
        Engine.Run(2.1f);
        Assert.True(lady.GetBool("isReading") && !lady.GetBool("isAngry") && !On("IconForbidden"));

        // While the wall trigger is touched, walking right for 1 s leaves EDU at x = 0, and
        // walking left takes him to -4, compared to 2 decimal places. After the trigger is
        // released, walking right brings him back to 0.
        Touch("HOUSE_WallExt_Right");
        Walk(true, 1);
        Assert.Equal(0, Edu.transform.position.x);
        Walk(false, 1);
        Assert.Equal(-4, Edu.transform.position.x, 2);
        Touch("HOUSE_WallExt_Right", false);
        Walk(true, 1);
        Assert.Equal(0, Edu.transform.position.x, 2);

        // Before the snack, the children push EDU left past x = -3 and show Message01; the
        // chocolate machine stays off and unselected during the push.
        Touch("Children"); Engine.Run(1);
        Assert.True(MovePlayer.Left && On("Message01") && Edu.transform.position.x < -3);
        Touch("ChocMachine");
        Assert.False(On("MachineON"));
        Assert.Empty(Selected);
    }

    [Fact]
    public void School_PlayedAgain_TheFirstDoorUpstairsAnswers()
    {
        // Two runs of the same path, the second loaded after the first ends mid-transition, must
        // both let Door_1 be selected.
        foreach (int run in new[] { 1, 2 })
        {
            Load(SceneType.Chapter03_01);
            Touch("ChocMachine"); Use("EDU_Wallet"); UsedEnd(); Touch("ChocMachine", false);
            Touch("Secretary"); Use("EDU_Snack"); UsedEnd(); Touch("Secretary", false);
            Touch("TeacherDoor"); Act(); UsedEnd(); Host.BlackScreen(); Touch("TeacherDoor", false);
            Touch("Stairs"); Host.BlackScreen();
            Touch("Door_1");
            Assert.Equal("EDU_Door_1", Selected);
            // Left just after a door's jump, before landing in another door.
            Act(); UsedEnd(); Host.BlackScreen();
        }
    }

    #endregion

    #region Chapter03_02

    [Fact]
    public void Bus_PlayedToTheStopAtTheShoppingCentre()
    {
        Load(SceneType.Chapter03_02);
        MovePlayer move = Edu.GetComponent<MovePlayer>();
        // At the start, EDU's movement is disabled and the UI is hidden while the camera intro
        // plays. Calling OnAnimationEnd directly ends the intro, and after one step the follow
        // camera takes over and the intro component is gone.
        Assert.True(!move.enabled && !GameScreen.Instance.UI.activeSelf && On("Icon_Start"));
        Host.Find<C32_CameraAnimation>("Main Camera").OnAnimationEnd();
        Engine.Step();
        Assert.True(move.enabled && GameScreen.Instance.UI.activeSelf && !On("Icon_Start"));
        Assert.True(Host.Find<FollowPlayer>("Main Camera").enabled && !Host.Find<C32_CameraAnimation>("Main Camera"));

        // The fat boy takes EDU_Snack2. Window_R then sets the big guy walking, and within 5 he
        // stops on the button at x ≥ 4.
        Touch("FatBoy"); Use("EDU_Snack2"); UsedEnd(); Touch("FatBoy", false);
        Touch("Window_R"); Act(); UsedEnd(); Touch("Window_R", false);
        Engine.Step();
        Assert.True(Until(() => !C32_BigGuy.IsMoving, 5));
        Assert.True(C32_BigGuy.IsOnButton && GameObject.Find("BigGuy").transform.position.x >= 4);
        // The apple needs no UsedEnd here.
        Touch("Homeless"); Use("EDU_Apple"); Touch("Homeless", false);
        Touch("OldLady"); Use("EDU_Cushion"); UsedEnd(); Touch("OldLady", false);
        // The driver offers no action button, so only the candy works on him.
        Touch("Driver");
        Assert.False(GameScreen.Instance.ButtonAction.activeSelf);
        Use("EDU_Candy"); UsedEnd(); Touch("Driver", false);
        Engine.Step();
        // With the candy, the driver switches the bus ON. Of EDU's items only the wallet is left:
        // the snack, apple, cushion and candy are all used up.
        Assert.True(C32_Driver.HasCandy && On("ON") && !On("OFF") && Item("EDU_Wallet"));
        Assert.False(Item("EDU_Snack2") || Item("EDU_Apple") || Item("EDU_Cushion") || Item("EDU_Candy"));

        // The left window reveals the secret item. Pressing it and closing the secret window
        // stores 1 at index 7 of the saved secret items.
        Touch("Window_L"); Act(); UsedEnd(); Touch("Window_L", false);
        Press(GameObject.Find("SecretItem").transform.position);
        Assert.False(On("SecretItem"));
        GameScreen.Instance.WindowSecret.GetComponentInChildren<WindowSecretItem>().OnButtonClose();
        Assert.Equal(1, new SaveManager().SecretItemsFound[7]);
        // A second Window_R sends the big guy back to the homeless man at x ≤ 0.
        Touch("Window_R"); Act(); UsedEnd(); Touch("Window_R", false);
        Engine.Step();
        Assert.True(Until(() => !C32_BigGuy.IsMoving, 5));
        Assert.True(C32_BigGuy.IsOnHomeless && GameObject.Find("BigGuy").transform.position.x <= 0);

        // The mall stop turns green, with Light4 lit, within 26; pressing the stop button then
        // leads to Chapter03_03.
        Assert.True(Until(() => On("MallStopGreen"), 26) && On("Light4"));
        Touch("ButtonStop"); Act(); Host.BlackScreen(); Engine.Step();
        Assert.Equal("Chapter03_03", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void Bus_WrongItemsTheBigGuyBlocksAndTheStopAtTheWrongTime()
    {
        Load(SceneType.Chapter03_02);
        Host.Find<C32_CameraAnimation>("Main Camera").OnAnimationEnd();
        Engine.Step();
        // Wrong item on the fat boy: points icon, the snack is kept and nothing stays selected.
        Touch("FatBoy"); Use("EDU_Wallet");
        Assert.True(On("Icon_Points") && Item("EDU_Snack2"));
        Assert.Empty(Selected);
        Touch("FatBoy", false);
        // Neither the homeless man nor the stop button answers before the bus reaches the mall;
        // the stop button shows points and the scene stays.
        Touch("Homeless");
        Assert.Empty(Selected);
        Touch("Homeless", false);
        Touch("ButtonStop"); Act();
        Assert.True(On("Icon_Points") && SceneManager.GetActiveScene().name == "Chapter03_02");
        Assert.Empty(Selected);
        Touch("ButtonStop", false);

        // While the big guy walks, and after he stops, neither the fat boy nor the stop button can
        // be selected.
        Touch("Window_R"); Act(); UsedEnd(); Touch("Window_R", false);
        Engine.Step();
        Touch("FatBoy");
        Assert.Empty(Selected);
        Touch("FatBoy", false);
        Until(() => !C32_BigGuy.IsMoving, 5);
        Touch("ButtonStop");
        Assert.Empty(Selected);
        Touch("ButtonStop", false);

        // Left while he walks, the bus played again must let the windows work.
        Touch("Window_L"); Act(); UsedEnd(); Touch("Window_L", false);
        Touch("Window_R"); Act(); UsedEnd(); Touch("Window_R", false);
        Engine.Step();
        // The scene is reloaded while he is still moving.
        Assert.True(C32_BigGuy.IsMoving);
        Load(SceneType.Chapter03_02);
        Touch("Window_R");
        Assert.Equal("EDU_Window_R", Selected);
    }

    #endregion

    #region Chapter03_03

    /// <summary>Wrench, repair, lift up, basket on the socket, guard: the energy comes on.</summary>
    static void PowerUp()
    {
        // Nico must finish within 10 after getting the wrench, and only then does Elevator_0R take
        // EDU to (8, 9, 0).
        Touch("Wrench"); Act(); UsedEnd(); Touch("Wrench", false);
        Touch("NicoRepairing"); Use("EDU_Wrench");
        Assert.True(Until(() => C33_NicoRepairing.HasFinished, 10));
        Touch("Elevator_0R"); Act(); UsedEnd(); Host.BlackScreen(); Touch("Elevator_0R", false);
        Assert.Equal(new Vector3(8, 9, 0), Edu.transform.position);
        // Right after arriving upstairs, the upper elevator cannot be selected.
        Touch("Elevator_1R");
        Assert.Empty(Selected);
        Touch("Elevator_1R", false);
        Touch("ShoppingCart"); Act(); UsedEnd(); Touch("ShoppingCart", false);
        // The basket from the cart leaves the inventory once it is placed on the energy socket.
        Touch("Retro_Energy"); Use("EDU_Basket"); UsedEnd(); Touch("Retro_Energy", false);
        Engine.Step();
        Assert.True(On("PlacedBasket") && !Item("EDU_Basket"));
        // The guard booth holds the player until the power comes on; the limit is 14.
        Touch("GuardBooth"); Act();
        Assert.True(Until(() => !MovePlayer.IsStop, 14));
        Touch("GuardBooth", false);
    }

    /// <summary>Watches the pieces shown, then clicks them back in that order.</summary>
    static void Burger(C33_BurgerGame g, int pieces)
    {
        // Waits up to 12 for every piece button to be enabled and clickable.
        Assert.True(Until(() => g.Buttons.All(b => b.enabled && b.interactable), 12));
        // Level text is pieces - 2 over 3: 3 pieces gives "1-3", 4 gives "2-3" and 5 gives "3-3".
        Assert.Equal(pieces - 2 + "-3", g.TextLevel.text);
        // Each shown piece is mapped to its sprite's index in g.Sprites. The first is expected to
        // be index 0 and all of them distinct, and the clicks reuse that index as the button name.
        List<int> shown = g.FoodArray.Take(pieces).Select(i => Array.IndexOf(g.Sprites, i.sprite)).ToList();
        Assert.Equal(0, shown[0]);
        Assert.Equal(pieces, shown.Distinct().Count());
        foreach (int i in shown) Click("Piece" + i);
        Assert.Equal(pieces, g.FoodArray.Count(i => i.enabled));
    }

    /// <summary>
    /// Clicks the given coin buttons, checks the payment, and waits 2.1 s for the round to resolve.
    /// </summary>
    static void Pay(params int[] coins)
    {
        foreach (int c in coins) Click("Coin" + c);
        Click("Check");
        Engine.Run(2.1f);
    }

    [Fact]
    public void Centre_PlayedToTheEndOfTheChapter()
    {
        // Reset first, so the later check for 3 shows that the chapter end sets it.
        WindowTips.Chapter = 0;
        Load(SceneType.Chapter03_03);
        Touch("Start");
        Assert.True(On("IconEat") && On("IconPlayGames") && !On("IconBus"));
        Touch("Start", false);
        Touch("ChimoBayo");
        // ChimoBayo lights up, and the retro door is still there before the power.
        Assert.True(On("ChimoON") && On("RetroDoor"));
        Touch("ChimoBayo", false);
        // The elevator cannot be selected before Nico's repair.
        Touch("Elevator_0R");
        Assert.Empty(Selected);
        Touch("Elevator_0R", false);

        PowerUp();
        // Power brings the energy on and removes the friki boys and the retro door. The basket
        // returns to the inventory, and ChimoBayo stops calling.
        Assert.True(C33_RetroEnergy.IsActivated && On("Activated") && On("PowerON") && !On("PowerOFF") && !On("FrikiBoys") && !On("RetroDoor"));
        Assert.True(Item("EDU_Basket") && !On("PlacedBasket") && !Host.Find<Animator>("ChimoBayo").GetBool("isCall"));

        // Seeds Unity's Random before the burger game so its piece order repeats between runs.
        UnityEngine.Random.InitState(7);
        Touch("BurgerShop"); Act();
        C33_BurgerGame g = Host.Find<C33_BurgerGame>("Game");
        // The game hides the UI and shows one piece, then a second after 1.1 s. The three Burger
        // rounds use 3, 4 and 5 pieces.
        Assert.True(!GameScreen.Instance.UI.activeSelf && g.FoodArray.Count(i => i.enabled) == 1);
        Engine.Run(1.1f);
        Assert.Equal(2, g.FoodArray.Count(i => i.enabled));
        foreach (int pieces in new[] { 3, 4, 5 }) Burger(g, pieces);
        // The window closes within 4 after the last round, and Clara has eaten.
        Assert.True(Until(() => !On("WindowMcDonalds"), 4));
        Assert.True(C33_Edu.ClaraHasEaten && GameScreen.Instance.UI.activeSelf);
        Touch("BurgerShop", false);

        // The retro car now shows Clara, and the wallet on the change machine opens its window.
        Touch("RetroCar"); Act(); Touch("RetroCar", false);
        Assert.True(On("Clara") && On("Animations01") && !On("Animations02"));
        Touch("Change_Machine"); Use("EDU_Wallet"); Touch("Change_Machine", false);
        Assert.True(On("WindowChangeGame") && !GameScreen.Instance.UI.activeSelf);
        // The three rounds click 2, 4 and 8 coins. The other centre test shows the target going
        // from 0/2 to 0/4 after the first round.
        Pay(1, 2);
        Pay(0, 3, 4, 5);
        Pay(0, 1, 2, 3, 4, 5, 6, 7);
        Assert.True(Item("EDU_ChangeCoin") && !On("WindowChangeGame") && GameScreen.Instance.UI.activeSelf);

        // The retro car takes only the change coin, and using it plays the ride to Animations02.
        Touch("RetroCar");
        Assert.False(GameScreen.Instance.ButtonAction.activeSelf);
        Use("EDU_ChangeCoin"); Host.BlackScreen(); Touch("RetroCar", false);
        Assert.True(C33_Edu.ClaraHasPlayed && !On("Clara") && On("Animations02"));
        // The bathrooms lead to Animations03, and the start hint switches from eating to the bus.
        Touch("Bathrooms"); Act(); Host.BlackScreen(); Touch("Bathrooms", false);
        Assert.True(C33_Edu.ClaraHasPee && On("Animations03") && !On("Animations02"));
        Touch("Start");
        Assert.True(On("IconBus") && !On("IconEat"));
        Touch("Start", false);

        // 4.1 s after EndLevel the plushie icon shows and Clara cries; 3 s more and a black screen
        // lead to Chapter_End. The saved chapter is 4 and the tips chapter is 3.
        Touch("EndLevel"); Engine.Run(4.1f);
        Assert.True(On("IconPlushie") && Host.Find<Animator>("Animations03").GetBool("isCrying"));
        Engine.Run(3); Host.BlackScreen(); Engine.Step();
        Assert.Equal("Chapter_End", SceneManager.GetActiveScene().name);
        Assert.Equal(3, WindowTips.Chapter);
        Assert.Equal(4, new SaveManager().CurrentChapter);
    }

    [Fact]
    public void Centre_LockedBeforeTheEnergyAndTheGuardFailsWithoutTheBasket()
    {
        Load(SceneType.Chapter03_03);
        // Before the power, the burger shop shows the forbidden icon and stops the player for
        // about 2.1 s.
        Touch("BurgerShop"); Act();
        Assert.True(On("FrikiBoys_IconForbidden01") && MovePlayer.IsStop && !On("WindowMcDonalds"));
        Engine.Run(2.1f);
        Assert.True(!On("FrikiBoys_IconForbidden01") && !MovePlayer.IsStop && GameScreen.Instance.UI.activeSelf);
        Touch("BurgerShop", false);
        Touch("Change_Machine");
        Assert.Empty(Selected);
        Touch("Change_Machine", false);
        // Without the basket the guard asks for the ball, and a wallet on the socket is a wrong
        // item.
        Touch("GuardBooth"); Act();
        Assert.True(On("IconBall"));
        Touch("GuardBooth", false);
        Touch("Retro_Energy"); Use("EDU_Wallet");
        Assert.True(On("Icon_Points") && !On("PlacedBasket"));
        Touch("Retro_Energy", false);

        Touch("Wrench"); Act(); UsedEnd(); Touch("Wrench", false);
        // The wrong item keeps Nico repairing, and the wrench is then used without touching him
        // again.
        Touch("NicoRepairing"); Use("EDU_Wallet");
        Assert.True(On("Icon_Points") && On("NicoRepairing"));
        Use("EDU_Wrench");
        Assert.True(Until(() => C33_NicoRepairing.HasFinished, 10) && !On("NicoRepairing"));
        // With the repair done but no basket placed, the guard fails and shows the ladder icon
        // about 9.5 s later. The player is released 3 s after that, and the energy stays off.
        Touch("GuardBooth"); Act(); Engine.Run(9.5f);
        Animator man = Host.Find<Animator>("ParkingMan");
        Assert.True(man.GetBool("isFail") && On("IconLadder") && MovePlayer.IsStop);
        Engine.Run(3);
        Assert.True(!man.GetBool("isFail") && !MovePlayer.IsStop && GameScreen.Instance.UI.activeSelf);
        Assert.False(C33_RetroEnergy.IsActivated || On("Activated"));
    }

    [Fact]
    public void Centre_GamesCloseOnAWrongAnswerAndStartAgainAtLevelOne()
    {
        Load(SceneType.Chapter03_03);
        PowerUp();
        // Different seed; the first level is passed, and then Piece1 is clicked as a wrong answer.
        UnityEngine.Random.InitState(1);
        Touch("BurgerShop"); Act();
        C33_BurgerGame g = Host.Find<C33_BurgerGame>("Game");
        Burger(g, 3);
        Assert.True(Until(() => g.Buttons.All(b => b.enabled && b.interactable), 12));
        Click("Piece1");
        Assert.Equal("Button2", Host.Find<Image>("Piece1").sprite.name);
        // A wrong piece closes the game 2.1 s later without Clara eating; reopening it starts
        // again at "1-3".
        Engine.Run(2.1f);
        Assert.True(!On("WindowMcDonalds") && GameScreen.Instance.UI.activeSelf && !C33_Edu.ClaraHasEaten);
        Touch("BurgerShop", false);
        Touch("BurgerShop"); Act(); Touch("BurgerShop", false);
        Assert.Equal("1-3", g.TextLevel.text);

        // The change machine rejects the wallet until the retro car has been visited.
        Touch("Change_Machine"); Use("EDU_Wallet");
        Assert.True(On("Icon_Points") && !On("WindowChangeGame"));
        Touch("Change_Machine", false);
        Touch("RetroCar"); Act(); Touch("RetroCar", false);
        Touch("Change_Machine"); Use("EDU_Wallet"); Touch("Change_Machine", false);
        C33_ChangeGame c = Host.Find<C33_ChangeGame>("WindowChangeGame");
        // Three clicks on Coin0 stop at "2/2" and "x2", and Reset returns both to zero.
        Click("Coin0"); Click("Coin0"); Click("Coin0");
        Assert.Equal("2/2", c.TotalCoinsText.text);
        Assert.Equal("x2", c.Buttons[0].CoinsCountText.text);
        Click("Reset");
        Assert.Equal("0/2", c.TotalCoinsText.text);
        Assert.Equal("x0", c.Buttons[0].CoinsCountText.text);
        // The first round raises the target to 4. Paying only two coins then closes the window
        // with no change coin, and reopening starts again at 0/2.
        Pay(1, 2);
        Assert.Equal("0/4", c.TotalCoinsText.text);
        Pay(0, 0);
        Assert.True(!On("WindowChangeGame") && !Item("EDU_ChangeCoin") && GameScreen.Instance.UI.activeSelf);
        Touch("Change_Machine"); Use("EDU_Wallet");
        Assert.Equal("0/2", c.TotalCoinsText.text);
    }

    #endregion
}
