/*
 * These xUnit tests play the SOFIA chapter scene by scene with no input device. Load registers the
 * builders and loads a scene, and the helpers act for the player and the engine: they press
 * GameScreen buttons, step frames and send trigger and animation-event messages by hand. The
 * helpers build on each other. Walk moves her, Enter walks to an object and triggers it, and Visit
 * and Door add acting, leaving and the fade. State is spread over the scene and static managers
 * such as the inventory, MovePlayer and C22_WindowGame, and the tests assert on these between
 * steps.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class Chapter2Tests : World
{
    /// <summary>
    /// Each property looks its object up afresh, so it follows scene changes.
    /// </summary>
    static GameObject Sofia => GameObject.Find("SOFIA");
    static float X => Sofia.transform.position.x;
    static GameScreen Hud => GameScreen.Instance;
    static bool Has(string item) => InventoryManager.GetItem(item) != null;
    /// <summary>
    /// Checks the clips played as one-shots on the FX source, which the tests use to tell a right
    /// answer from a wrong one.
    /// </summary>
    static bool Sound(AudioClip clip) => Global.Audio.FXSource.OneShots.Contains(clip);

    static void Load(SceneType scene)
    {
        // Both registrations come before LoadScene so that the scene name resolves to a builder;
        // two frames then run before the test acts.
        Host.Register();
        Chapter2Scenes.Register();
        Global.LoadScene(scene);
        Engine.Step();
        Engine.Step();
    }

    /// <summary>Holds the arrow towards x until she gets there (or a blocked direction keeps her).</summary>
    static void Walk(float x, int frames = 1000, bool release = true)
    {
        // d is +1 or -1 depending on which side of x she stands. The loop runs while she is still
        // short of x, capped at frames. For example, while she is held in the intro, Walk(2, 50)
        // runs all 50 frames and X stays 0. If she already stands at x, d is 0, the left button is
        // pressed and no frame runs.
        float d = System.Math.Sign(x - X);
        if (d > 0) Hud.OnButtonRight_Down(); else Hud.OnButtonLeft_Down();
        for (int i = 0; i < frames && d * (x - X) > 0; i++) Engine.Step();
        if (release) Hud.OnButtonUp();
    }

    /// <summary>A trigger message to the object and to her, each with the other's collider.</summary>
    static void Touch(GameObject go, string message, BoxCollider2D col = null)
    {
        // Both sides get the message, the way a physics trigger reaches each collider's object.
        Engine.Send(go, message, Sofia.GetComponent<BoxCollider2D>());
        Engine.Send(Sofia, message, col ?? go.GetComponent<BoxCollider2D>());
    }

    static GameObject Enter(string name)
    {
        // The arrow stays held while the enter message is delivered and is released only
        // afterwards.
        GameObject go = GameObject.Find(name);
        Walk(go.transform.position.x, 1000, false);
        Touch(go, "OnTriggerEnter2D");
        Hud.OnButtonUp();
        return go;
    }

    /// <summary>The end of the use animation, raised by the animator playing it.</summary>
    static void AnimEnd()
    {
        // Only animators whose isUsing flag is set get the event, so idle animation holders are
        // left alone.
        foreach (Animator a in Sofia.GetComponentsInChildren<Animator>())
            if (a.GetBool("isUsing")) Engine.Send(a.gameObject, "OnUsedAnimation_End");
    }

    /// <summary>
    /// Act and Use end the use animation at once, so tests do not wait for the clip.
    /// </summary>
    static void Act() { Hud.OnButtonAction(); AnimEnd(); }
    static void Use(string item) { InventoryManager.GetItem(item).UseItem(); AnimEnd(); }
    /// <summary>
    /// One frame after the black screen lets the scripts waiting on it move her or change scene.
    /// </summary>
    static void Fade() { Host.BlackScreen(); Engine.Step(); }

    /// <summary>Goes to the object, acts on it (or uses the item on it) and walks off it.</summary>
    static void Visit(string name, string item = null)
    {
        GameObject go = Enter(name);
        // The collider is read before acting and passed to the exit, so the exit carries the same
        // collider even if acting changes the object; one frame runs between acting and leaving.
        BoxCollider2D col = go.GetComponent<BoxCollider2D>();
        if (item == null) Act(); else Use(item);
        Engine.Step();
        Touch(go, "OnTriggerExit2D", col);
    }

    /// <summary>Through a door that moves her at the fade's black screen, arriving inside the other one.</summary>
    static void Door(string from, string to)
    {
        GameObject go = Enter(from);
        Act();
        // The exit from the start door and the enter at the destination are sent only after the
        // fade, when she has already been moved.
        Fade();
        Touch(go, "OnTriggerExit2D");
        Touch(GameObject.Find(to), "OnTriggerEnter2D");
    }

    #region Chapter02_01

    /// <summary>
    /// Plays the house in route order. After the stairs up she stands at y 4.8, 0.2 below the
    /// StairsUp spot at 5, and after the stairs down at -0.2. Both keys leave the inventory once
    /// used. With card and mobile, Start shows the exit icon and a plain action on Door_Blue
    /// disables its collider. The TV and phone scripts end up removed, with PhoneOUT left in place.
    /// Exit's fade loads the street with both items carried over.
    /// </summary>
    [Fact]
    public void HouseIsPlayedToTheStreet()
    {
        Load(SceneType.Chapter02_01);
        Host.Find<C21_CameraAnimation>("Main Camera").OnAnimationEnd();
        Engine.Step();
        Visit("HouseTV");
        Visit("HousePhone");
        Visit("KeyYellow");
        Visit("Door_Yellow", "SOFIA_KeyYellow");
        Visit("Mobile");
        Door("Stairs", "StairsUp");
        Assert.Equal(4.8f, Sofia.transform.position.y, 3);
        Visit("KeyGreen");
        Visit("Door_Green", "SOFIA_KeyGreen");
        Visit("Card");
        Assert.False(Has("SOFIA_KeyYellow") || Has("SOFIA_KeyGreen"));
        Assert.True(GameObject.Find("Door_Green").transform.GetChild(2).gameObject.activeSelf);
        Door("StairsUp", "Stairs");
        Assert.Equal(-0.2f, Sofia.transform.position.y, 3);
        Enter("Start");
        Assert.True(Host.Find<C21_Start>("Start").IconExit.activeSelf);
        Touch(GameObject.Find("Start"), "OnTriggerExit2D");
        Visit("Door_Blue");
        Assert.False(GameObject.Find("Door_Blue").GetComponent<BoxCollider2D>().enabled);
        Assert.Null(Host.Find<C21_HouseTV>("HouseTV"));
        Assert.True(Host.Find<C21_OldPhone>("HousePhone") == null && GameObject.Find("PhoneOUT") != null);
        Enter("Exit");
        Fade();
        Assert.Equal("Chapter02_02", SceneManager.GetActiveScene().name);
        Engine.Step();
        Assert.True(Has("SOFIA_Mobile") && Has("SOFIA_Card"));
    }

    /// <summary>
    /// Until OnAnimationEnd the HUD is hidden and she cannot move. At Start, both missing-item
    /// icons show and the exit icon does not. Without those items, Door_Blue leaves nothing
    /// selected and holds her short of 16.2, just past the door at 16.
    /// </summary>
    [Fact]
    public void IntroHoldsHerAndTheFrontDoorWantsCardAndMobile()
    {
        Load(SceneType.Chapter02_01);
        Assert.False(Hud.UI.activeSelf);
        Walk(2, 50);
        Assert.Equal(0, X);
        Host.Find<C21_CameraAnimation>("Main Camera").OnAnimationEnd();
        Engine.Step();
        Assert.True(Hud.UI.activeSelf && GameObject.Find("Mask") != null && GameObject.Find("Mask_Temp") == null);
        Touch(GameObject.Find("Start"), "OnTriggerEnter2D");
        var start = Host.Find<C21_Start>("Start");
        Assert.True(start.IconCard.activeSelf && start.IconMobile.activeSelf && !start.IconExit.activeSelf);
        Touch(GameObject.Find("Start"), "OnTriggerExit2D");

        Enter("Door_Blue");
        Assert.Equal("", GameManager.SelectedObject);
        Walk(20, 50);
        Assert.True(X < 16.2f);
        Hud.OnButtonAction();
        Assert.True(GameObject.Find("Door_Blue").GetComponent<BoxCollider2D>().enabled);
    }

    /// <summary>
    /// A wrong key shows the points icon, keeps the door closed (child 1), stays in the inventory
    /// and holds her below 8.2. The yellow key used during that same touch is still kept. After she
    /// leaves and re-enters, it is used up, the door shows open (child 2) and she walks past 9.
    /// </summary>
    [Fact]
    public void KeyDoorOpensOnlyWithItsKey()
    {
        Load(SceneType.Chapter02_01);
        Host.Find<C21_CameraAnimation>("Main Camera").OnAnimationEnd();
        Visit("KeyBlue");
        Visit("KeyYellow");
        Enter("Door_Yellow");
        Use("SOFIA_KeyBlue");
        Assert.True(Host.Find<C21_Icons>("Icons").Icon_Points.activeSelf);
        Assert.True(GameObject.Find("Door_Yellow").transform.GetChild(1).gameObject.activeSelf);
        Assert.True(Has("SOFIA_KeyBlue"));
        Walk(9, 50);
        Assert.True(X < 8.2f);
        Use("SOFIA_KeyYellow");
        Assert.True(Has("SOFIA_KeyYellow"));

        Touch(GameObject.Find("Door_Yellow"), "OnTriggerExit2D");
        Touch(GameObject.Find("Door_Yellow"), "OnTriggerEnter2D");
        Use("SOFIA_KeyYellow");
        Engine.Step();
        Assert.False(Has("SOFIA_KeyYellow"));
        Assert.True(GameObject.Find("Door_Yellow").transform.GetChild(2).gameObject.activeSelf);
        Walk(9);
        Assert.True(X >= 9);
    }

    #endregion

    #region Chapter02_02

    /// <summary>Plays frames, answering each of the dog's questions with the button it shows.</summary>
    static void Quiz(float seconds)
    {
        // Each loop step counts as 0.02 s, so Quiz(7) steps 350 frames. Whenever the answer
        // buttons show, it presses 1 if Up is active and 2 otherwise.
        var game = Host.Find<C22_WindowGame>("WindowGame");
        for (float t = 0; t < seconds; t += 0.02f)
        {
            Engine.Step();
            if (game.ButtonUp.gameObject.activeSelf) game.OnButtonPressed(GameObject.Find("Up") != null ? 1 : 2);
        }
    }

    static void GetTheDog()
    {
        // The card goes on the vet door, then after the fade 0.6 s pass for her to come out with
        // the dog.
        Visit("VetDoor", "SOFIA_Card");
        Fade();
        Engine.Run(0.6f);
    }

    /// <summary>
    /// For each crossing, red[i] + 1 seconds covers the red light with a second to spare, after
    /// which she must stand at or past the road end, such as 17 for crossing 1. No error sound
    /// means every answer was right. The tree loads the supermarket, with the card spent at the vet
    /// and the mobile kept.
    /// </summary>
    [Fact]
    public void StreetIsCrossedWithTheDogToTheTree()
    {
        Random.InitState(2);
        Load(SceneType.Chapter02_02);
        Touch(GameObject.Find("Start"), "OnTriggerEnter2D");
        Assert.True(Host.Find<C22_Start>("Start").IconWhite.activeSelf);
        GetTheDog();
        Assert.True(C22_Sofia.HasDog && GameObject.Find("Animations02") != null && GameObject.Find("Animations01") == null);
        Assert.False(Has("SOFIA_Card"));
        Assert.Null(Host.Find<C22_VetDoor>("VetDoor"));
        float[] end = { 17, 47, 78, 112 }, red = { 6, 7, 11.5f, 13.5f };
        for (int i = 0; i < 4; i++)
        {
            Visit("TLButton0" + (i + 1));
            Quiz(red[i] + 1);
            Assert.True(X >= end[i] && Hud.UI.activeSelf && !C22_WindowGame.IsGameON);
        }
        Assert.False(Sound(AudioManager.Sounds.FX_GUI_Error));
        Enter("Tree");
        Fade();
        Engine.Step();
        Assert.Equal("Chapter02_03", SceneManager.GetActiveScene().name);
        Assert.True(Has("SOFIA_Mobile") && !Has("SOFIA_Card"));
    }

    /// <summary>
    /// The wrong item on the vet door shows the points icon. Without the dog, the button only shows
    /// the white icon: the light stays green and no quiz starts. The left sidewalk then holds her
    /// below 4.2 while she walks towards 6.
    /// </summary>
    [Fact]
    public void WithoutTheDogTheLightStaysGreenAndHoldsHerOnTheSidewalk()
    {
        Load(SceneType.Chapter02_02);
        Enter("VetDoor");
        Use("SOFIA_Mobile");
        Assert.True(Host.Find<C22_Icons>("Icons").Icon_Points.activeSelf);
        Assert.False(C22_Sofia.HasDog);
        Enter("TLButton01");
        Act();
        Assert.True(Host.Find<C22_Icons>("Icons").Icon_White.activeSelf);
        Engine.Run(1);
        Assert.True(Host.Find<C22_TrafficLights>("TrafficLights01").IsLightGreen && !C22_WindowGame.IsGameON);
        Touch(GameObject.Find("SideWalkL"), "OnTriggerStay2D");
        Walk(6, 50);
        Assert.True(X < 4.2f);
    }

    /// <summary>
    /// Two seconds after the button, a question is up with exactly one of Up and Down shown, the
    /// light red and the HUD hidden, and a spawned person walks left.
    /// </summary>
    [Fact]
    public void DogQuizSlowsHerOnWrongAnswersAndTheGreenLightPushesHerBack()
    {
        Random.InitState(5);
        Load(SceneType.Chapter02_02);
        GetTheDog();
        Visit("TLButton01");
        Engine.Run(2);
        var game = Host.Find<C22_WindowGame>("WindowGame");
        Assert.True(game.ButtonUp.gameObject.activeSelf && game.ButtonDown.gameObject.activeSelf);
        bool up = GameObject.Find("Up") != null;
        Assert.NotEqual(up, GameObject.Find("Down") != null);
        Assert.False(Host.Find<C22_TrafficLights>("TrafficLights01").IsLightGreen);
        Assert.False(Hud.UI.activeSelf);
        GameObject person = GameObject.Find("People(Clone)");
        float px = person.transform.position.x;
        Engine.Step();
        Assert.True(person.transform.position.x < px && person.GetComponent<Animator>().GetBool("isWalking"));

        // Pressing the other button plays the error sound and halves her speed to 0.5 while she is
        // still past x 5. Three seconds later she is blocked while moving left, and after four
        // more she is back at the road start (x 5), with the light green and the game off.
        game.OnButtonPressed(up ? 2 : 1);
        Engine.Run(1.6f);
        Assert.True(Sound(AudioManager.Sounds.FX_GUI_Error));
        Assert.Equal(0.5f, MovePlayer.GetSpeed());
        Assert.True(X > 5);
        Engine.Run(3);
        Assert.True(MovePlayer.Block && MovePlayer.Left);
        Engine.Run(4);
        Assert.True(X <= 5 && !MovePlayer.Block && !MovePlayer.Right && !C22_WindowGame.IsGameON);
        Assert.True(Host.Find<C22_TrafficLights>("TrafficLights01").IsLightGreen);

        // A missed question's penalty keeps the next question's answer.
        Visit("TLButton01");
        // Here the answer comes only after 4.3 s; it still earns the right sound with the game
        // running. Loading another scene clears the static IsGameON.
        Engine.Run(4.3f);
        game.OnButtonPressed(GameObject.Find("Up") != null ? 1 : 2);
        Engine.Run(1.6f);
        Assert.True(Sound(AudioManager.Sounds.FX_GUI_Right) && C22_WindowGame.IsGameON);
        Load(SceneType.Chapter02_01);
        Assert.False(C22_WindowGame.IsGameON);
    }

    #endregion

    #region Chapter02_03

    static void ToTheFood()
    {
        // The order matters: the bus stop, the balcony and the teddy bear on the basket come
        // before the shop door, and the basket used on the food opens the shop game.
        Visit("Bus_Stop_Signal");
        Visit("Balcony");
        Visit("Basket", "SOFIA_TeddyBear");
        Door("Super_Door", "Super_Door_Exit");
        Door("Elevator01", "Elevator02");
        Visit("Food", "SOFIA_Basket");
    }

    /// <summary>Picks in each row the item showing the food's first sprite (the one asked for), or the next one.</summary>
    static void Shop(bool right)
    {
        // With right false the next item is clicked instead; for example k 2 picks item 0. After
        // one frame the OK button must be enabled, since every row has a pick.
        var game = Host.Find<C23_ShopGame>("ShopGame");
        foreach (var row in new[] { game.Fish, game.Meat, game.Bread })
        {
            int k = System.Array.FindIndex(row.ItemArray, i => i.ItemImage.sprite == i.SpriteList[0]);
            row.ItemArray[right ? k : (k + 1) % 3].OnButtonClick();
        }
        Engine.Step();
        Assert.True(game.ButtonOK.interactable);
        game.OnButtonOkPressed();
        Engine.Step();
    }

    /// <summary>
    /// While the shop window is open time is stopped (timeScale 0), and OK restores it to 1. Back
    /// through the shop doors she lands at x 16, one unit past the street door at 15. End shows the
    /// white icon, and EndLevel hides the HUD within 7 s. Its fade reaches Chapter_End with chapter
    /// 3 saved and the tip Tip2_0 shown.
    /// </summary>
    [Fact]
    public void SupermarketIsPlayedToTheChapterEnd()
    {
        Random.InitState(3);
        Load(SceneType.Chapter02_03);
        Touch(GameObject.Find("Start"), "OnTriggerEnter2D");
        Assert.True(Host.Find<C23_Start>("Start").IconStart.activeSelf);
        Touch(GameObject.Find("Clara"), "OnTriggerEnter2D");
        Assert.True(Host.Find<C23_Clara>("Clara").IconPig.activeSelf);
        ToTheFood();
        Assert.True(GameObject.Find("WhiteWaiting") != null && !C23_Sofia.HasDog && GameObject.Find("Animations01") != null);
        Assert.True(GameObject.Find("Body").GetComponent<Animator>().GetBool("isHappy"));
        Assert.Equal(0, Time.timeScale);
        Shop(true);
        Assert.Equal(1, Time.timeScale);
        Assert.True(C23_Sofia.BagIsCorrect && Has("SOFIA_BasketFull") && !Has("SOFIA_Basket"));
        Door("Elevator02", "Elevator01");
        Visit("CashRegister", "SOFIA_BasketFull");
        Assert.True(Has("SOFIA_ShoppingBag") && GameObject.Find("ScreenOK") != null);
        Assert.Null(GameObject.Find("WhiteWaiting"));
        Door("Super_Door_Exit", "Super_Door");
        Assert.Equal(16, X);
        Enter("End");
        Assert.True(Host.Find<C23_Icons>("Icons").Icon_White.activeSelf);
        Touch(GameObject.Find("End"), "OnTriggerExit2D");
        Enter("EndLevel");
        Engine.Run(7);
        Assert.False(Hud.UI.activeSelf);
        Fade();
        Engine.Step();
        Assert.Equal("Chapter_End", SceneManager.GetActiveScene().name);
        Assert.Equal(3, new SaveManager().CurrentChapter);
        Assert.Equal("Tip2_0", Host.Find<WindowTips>("GUI").Image.sprite.name);
    }

    /// <summary>
    /// With the dog, the guard shows the no-dog icon and holds her below 13.2; after the bus stop
    /// the icon stays off. The shop door without the basket shows the basket icon, and GuardBlock
    /// at 17 holds her below 17.2.
    /// </summary>
    [Fact]
    public void GuardStopsTheDogAndTheDoorWantsTheBasket()
    {
        Load(SceneType.Chapter02_03);
        Walk(13);
        Touch(GameObject.Find("Guard"), "OnTriggerStay2D");
        Assert.True(Host.Find<C23_Guard>("Guard").IconNoDog.activeSelf);
        Walk(14, 50);
        Assert.True(X < 13.2f);
        Touch(GameObject.Find("Guard"), "OnTriggerExit2D");
        Visit("Bus_Stop_Signal");
        Enter("Guard");
        Touch(GameObject.Find("Guard"), "OnTriggerStay2D");
        Assert.False(Host.Find<C23_Guard>("Guard").IconNoDog.activeSelf);
        Touch(GameObject.Find("Guard"), "OnTriggerExit2D");
        Enter("Super_Door");
        Act();
        Assert.True(Host.Find<C23_Icons>("Icons").Icon_Basket.activeSelf);
        Enter("GuardBlock");
        Walk(19, 50);
        Assert.True(X < 17.2f);
    }

    [Fact]
    public void ShopGameTakesOneItemPerRowAndTheTillGivesAWrongBasketBack()
    {
        Random.InitState(4);
        Load(SceneType.Chapter02_03);
        Visit("Bus_Stop_Signal");
        // The scene is loaded a second time after the bus stop has been visited, and the whole
        // route to the food is then played from the start.
        Load(SceneType.Chapter02_03);
        ToTheFood();
        var game = Host.Find<C23_ShopGame>("ShopGame");
        // Clicking item 0 and then item 2 leaves item 2 selected with sprite 4, item 0 back on
        // sprite 3, and OK disabled while the other rows are empty.
        game.Fish.ItemArray[0].OnButtonClick();
        game.Fish.ItemArray[2].OnButtonClick();
        Engine.Step();
        Assert.Equal(2, game.Fish.SelectedItemIndex);
        Assert.Equal(game.Fish.ItemArray[2].SpriteList[4], game.Fish.ItemArray[2].ButtonImage.sprite);
        Assert.Equal(game.Fish.ItemArray[0].SpriteList[3], game.Fish.ItemArray[0].ButtonImage.sprite);
        Assert.False(game.ButtonOK.interactable);
        // A wrong pick in every row gives an incorrect bag. The till then hands back the empty
        // basket, shows ScreenError and keeps WhiteWaiting; a second, correct shop succeeds.
        Shop(false);
        Assert.False(C23_Sofia.BagIsCorrect);
        Door("Elevator02", "Elevator01");
        Visit("CashRegister", "SOFIA_BasketFull");
        Engine.Step();
        Assert.True(Has("SOFIA_Basket") && !Has("SOFIA_BasketFull") && !Has("SOFIA_ShoppingBag"));
        Assert.True(GameObject.Find("ScreenError") != null && GameObject.Find("WhiteWaiting") != null);

        Door("Elevator01", "Elevator02");
        Visit("Food", "SOFIA_Basket");
        Shop(true);
        Door("Elevator02", "Elevator01");
        Visit("CashRegister", "SOFIA_BasketFull");
        Assert.True(Has("SOFIA_ShoppingBag") && GameObject.Find("ScreenOK") != null);
        Assert.Null(GameObject.Find("WhiteWaiting"));
    }

    #endregion
}
