/*
 * Drives the three parts of chapter four through their scene scripts, one simulated frame at a
 * time. Each test loads a part and sends trigger messages between the player and scene objects. It
 * then presses HUD and window buttons and uses inventory items. Finally it checks inventory
 * contents, animator flags, time scale and the active scene. The helpers at the top carry the
 * shared steps: Load prepares a part, Touch pairs the trigger messages, Walk holds a direction
 * until a target x, and Fade finishes a fade so a chosen scene loads. Each region adds helpers
 * such as OpenFarm, GiveBox and OpenMarket that bring its part to a known start.
 */
using System;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class Chapter4Tests : World
{
    /// <summary>
    /// Looked up by name on every access, so it keeps working after a new scene replaces the player
    /// object.
    /// </summary>
    GameObject Quanerio => GameObject.Find("QUANERIO");
    static GameObject Find(string name) => GameObject.Find(name);
    static T Find<T>(string name) where T : class => Host.Find<T>(name);
    /// <summary>
    /// True when the inventory returns an item for that name.
    /// </summary>
    static bool Has(string item) => InventoryManager.GetItem(item) != null;
    /// <summary>
    /// Presses the HUD action button the way a player tap would; it acts on whatever the preceding
    /// Touch made current.
    /// </summary>
    static void Act() => GameScreen.Instance.OnButtonAction();
    static string Scene => SceneManager.GetActiveScene().name;

    /// <summary>Uses an item and lets its removal (a deferred Destroy) take place.</summary>
    static void Use(string item) { InventoryManager.GetItem(item).UseItem(); Engine.Step(); }

    /// <summary>Trigger messages go to both colliders' scripts, as Unity sends them.</summary>
    void Touch(GameObject o, bool enter = true)
    {
        string m = enter ? "OnTriggerEnter2D" : "OnTriggerExit2D";
        // The object gets the player's BoxCollider2D and the player gets the object's collider, so
        // scripts on either side see the other as the partner. With enter false, the same pair
        // gets the exit message, which the tests send before moving on to another object.
        Engine.Send(o, m, Quanerio.GetComponent<BoxCollider2D>());
        Engine.Send(Quanerio, m, o.GetComponent<Collider2D>());
    }

    /// <summary>
    /// Registers the chapter's scenes before loading, then lets two frames pass so the new scene
    /// has run its start-up before the test looks for objects.
    /// </summary>
    void Load(SceneType scene)
    {
        Chapter4Scenes.Register();
        Global.LoadScene(scene);
        Engine.Step();
        Engine.Step();
    }

    void Walk(float x)
    {
        // The direction comes from where the target lies. For example, with the player at 0 and a
        // target of -10.5, dir is -1 and the left button is held. The loop ends once (x -
        // position) * dir is no longer positive, meaning the target is reached or passed. It also
        // ends after 5000 frames, so a blocked player cannot hang the test. The button is released
        // afterwards either way.
        float dir = x > Quanerio.transform.position.x ? 1 : -1;
        if (dir > 0) GameScreen.Instance.OnButtonRight_Down(); else GameScreen.Instance.OnButtonLeft_Down();
        for (int n = 0; n < 5000 && (x - Quanerio.transform.position.x) * dir > 0; n++) Engine.Step();
        GameScreen.Instance.OnButtonUp();
    }

    /// <summary>The fade's black screen and the next frame, where a chosen scene loads.</summary>
    static void Fade() { Host.BlackScreen(); Engine.Step(); }

    #region Chapter04_01

    /// <summary>
    /// Reached through the bughouse script's window reference on each access, so it always reads
    /// the window currently in use.
    /// </summary>
    static C41_WindowBughouse Bughouse => Find<C41_Bughouse>("Bughouse").WindowBughouseUI.GetComponent<C41_WindowBughouse>();
    /// <summary>
    /// The tests rely on a fixed child order under each plant: 0 is the farmer, 1 the box to
    /// collect, 2 the drop spot, and 3 an animator with an IsScared flag.
    /// </summary>
    static Transform Plant(int i) => Find("Plant" + i).transform;

    /// <summary>
    /// Loads the farm and presses button 0 on the help window; the first test shows this restores
    /// time scale 1 and shows the inventory.
    /// </summary>
    void OpenFarm()
    {
        Load(SceneType.Chapter04_01);
        Find<C41_WindowHelp>("WindowHelp").OnButtonPressed(0);
    }

    /// <summary>
    /// Opens the bughouse through its trigger and the action button, and waits a frame for the
    /// window. It presses each bug button, then the finish button with the given index. Finally it
    /// leaves the trigger and steps once more so the window's removal takes effect.
    /// </summary>
    void ChooseBugs(int finish, params int[] bugs)
    {
        Touch(Find("Bughouse")); Act();
        Engine.Step();
        foreach (int b in bugs) Bughouse.OnBugButtonPressed(b);
        Bughouse.OnFinishButtonPressed(finish);
        Touch(Find("Bughouse"), false);
        Engine.Step();
    }

    void Leave(int plant, string item)
    {
        // Child 2 of the plant is its drop spot; each item is used while the player stands in that
        // spot's trigger.
        GameObject spot = Plant(plant).GetChild(2).gameObject;
        Touch(spot); Use(item); Touch(spot, false);
    }

    [Fact]
    public void Farm_PlayedToTheTruck_LoadsThePort()
    {
        Load(SceneType.Chapter04_01);
        Assert.Equal(0, Time.timeScale);
        Assert.False(GameScreen.Instance.Inventory.activeSelf);
        Find<C41_WindowHelp>("WindowHelp").OnButtonPressed(0);
        Assert.Equal(1, Time.timeScale);
        Assert.True(GameScreen.Instance.Inventory.activeSelf && Find("WindowHelp") == null);
        Assert.True(Find("Hands") != null && Plant(0).GetChild(3).GetComponent<Animator>().GetBool("IsScared"));

        // Each crate is touched, acted on and left in turn. After collecting, crate 0 no longer
        // exists in the scene.
        for (int i = 0; i < 3; i++) { GameObject crate = Find("Crate" + i); Touch(crate); Act(); Touch(crate, false); }
        Assert.True(Has("QUANERIO_BlueEmpty") && Has("QUANERIO_GreenEmpty") && Has("QUANERIO_RedEmpty"));
        Assert.Null(Find("Crate0"));
        // Finishing with 8 after bugs 4, 2 and 6 puts the three bug items the plants need into the
        // inventory.
        ChooseBugs(8, 4, 2, 6);
        Assert.True(Has("QUANERIO_ScareBug") && Has("QUANERIO_HappyBug") && Has("QUANERIO_LazyBug"));

        string[] boxes = { "QUANERIO_Blue", "QUANERIO_Green", "QUANERIO_Red" };
        for (int i = 0; i < 3; i++)
        {
            Transform g = Plant(i);
            GameObject farmer = g.GetChild(0).gameObject, box = g.GetChild(1).gameObject;
            var fa = farmer.GetComponentInChildren<C41_FarmerAnimation>();
            // The player first stops 4 units left of the plant, inside the farmer's trigger, where
            // child 1 of the farmer is shown. It then moves to half a unit short of the plant for
            // the drop spot.
            Walk(g.position.x - 4);
            Touch(farmer);
            Assert.True(farmer.transform.GetChild(1).gameObject.activeSelf);
            Touch(farmer, false);
            Walk(g.position.x - 0.5f);
            Leave(i, boxes[i] + "Empty");
            // Chapter4Scenes.Bugs[i], turned into a string, is the item name of the bug that plant
            // i accepts.
            Leave(i, Chapter4Scenes.Bugs[i].ToString());
            Assert.False(GameScreen.Instance.UI.activeSelf);
            // With both items left, the UI stays hidden during the scene's sequence. After two
            // seconds the player stands at least 3 units right of the plant and faces left
            // (negative x scale).
            Engine.Run(2);
            Assert.True(Quanerio.transform.position.x >= g.position.x + 3 && Quanerio.transform.localScale.x < 0);
            Assert.True(fa.GetComponent<Animator>().GetBool("isPick"));
            // The farmer's pick and OK animation-end callbacks are called here by hand, with a
            // second between them. After OK, the UI is back, movement is unblocked, and the
            // farmer's collider is off so he cannot be triggered again.
            fa.OnPickAnimation_End();
            Engine.Run(1);
            fa.OnOKAnimation_End();
            Assert.True(GameScreen.Instance.UI.activeSelf && !MovePlayer.Block && !farmer.GetComponent<BoxCollider2D>().enabled);
            Touch(box); Act(); Touch(box, false);
            Assert.True(Has(boxes[i] + "Full"));
        }

        // The truck stands near x = -10.5. Acting on it with three full boxes starts the using
        // animation within 5.1 s. Its end callback then starts the fade into the port.
        Walk(-10.5f);
        Touch(Find("Truck")); Act();
        Engine.Run(5.1f);
        Assert.True(Quanerio.GetComponent<Animator>().GetBool("isUsing"));
        Quanerio.GetComponent<C41_QuanerioAnimations>().OnUsedAnimation_End();
        Fade();
        Assert.Equal("Chapter04_02", Scene);
    }

    [Fact]
    public void Bughouse_KeepsThreeBugsAtMost_CancelGivesNone_ReopeningTakesBack()
    {
        OpenFarm();
        Touch(Find("Bughouse")); Act();
        Assert.Equal(0, Time.timeScale);
        Assert.False(GameScreen.Instance.ButtonPause.gameObject.activeSelf);
        // The presses include a repeat of bug 1 and six presses in all. The sprites checked next
        // show which buttons end up marked.
        foreach (int b in new[] { 1, 2, 3, 4, 1, 5 }) Bughouse.OnBugButtonPressed(b);
        Assert.Equal("Bug0", Bughouse.buttons[0].GetComponent<Image>().sprite.name);
        Assert.Equal("Bug0", Bughouse.buttons[3].GetComponent<Image>().sprite.name);
        Assert.Equal("Bug1", Bughouse.buttons[4].GetComponent<Image>().sprite.name);
        // Finishing with 9 closes the window and restores time and the pause button. None of the
        // chosen bugs is added.
        Bughouse.OnFinishButtonPressed(9);
        Engine.Step();
        Assert.Equal(1, Time.timeScale);
        Assert.True(GameScreen.Instance.ButtonPause.gameObject.activeSelf && Find("WindowBughouse") == null);
        Assert.False(Has("QUANERIO_HappyBug") || Has("QUANERIO_ProudBug") || Has("QUANERIO_ShyBug"));

        ChooseBugs(8, 2, 3, 5);
        Assert.True(Has("QUANERIO_HappyBug") && Has("QUANERIO_ProudBug") && Has("QUANERIO_ShyBug"));
        // A second visit replaces the earlier choice: the only pick, bug 1, gives the angry bug
        // and the happy bug is gone.
        ChooseBugs(8, 1);
        Assert.True(Has("QUANERIO_AngryBug") && !Has("QUANERIO_HappyBug"));
    }

    [Fact]
    public void Plant_WrongBugOrBoxMakesTheFarmerSayNo()
    {
        OpenFarm();
        Touch(Find("Crate0")); Act(); Touch(Find("Crate1")); Act();
        ChooseBugs(8, 2, 4);
        Animator farmer = Plant(0).GetComponentInChildren<C41_FarmerAnimation>().GetComponent<Animator>();
        GameObject spot = Plant(0).GetChild(2).gameObject;
        // Acting at the drop spot without an item only shows the don't-know icon.
        Touch(spot); Act();
        Assert.True(Find("Icon_DontKnow") != null);

        // A wrong bug is used up, the farmer plays his error animation, and the spot's child 1
        // stays hidden. The error end callback is called before the next attempt.
        Leave(0, "QUANERIO_HappyBug");
        Assert.True(farmer.GetBool("isError"));
        Assert.False(Has("QUANERIO_HappyBug") || Plant(0).GetChild(2).GetChild(1).gameObject.activeSelf);
        farmer.GetComponent<C41_FarmerAnimation>().OnErrorAnimation_End();

        Leave(0, "QUANERIO_ScareBug");
        Assert.True(Plant(0).GetChild(2).GetChild(1).gameObject.activeSelf && !farmer.GetBool("isError"));
        // A box in the wrong colour triggers the error animation and is kept, since the green
        // empty box is still in the inventory later. MovePlayer.Right stays false. The right box
        // then sets it true and hides the UI.
        Leave(0, "QUANERIO_GreenEmpty");
        Assert.True(farmer.GetBool("isError") && MovePlayer.Right == false);
        Leave(0, "QUANERIO_BlueEmpty");
        Assert.True(Has("QUANERIO_GreenEmpty") && MovePlayer.Right && !GameScreen.Instance.UI.activeSelf);
    }

    [Fact]
    public void Banner_PausesUntilContinue_TruckWantsThreeFullBoxes()
    {
        OpenFarm();
        // The banner window holds time scale at 0 until its Continue button is pressed.
        Touch(Find("Banner")); Act();
        Assert.Equal(0, Time.timeScale);
        Find<C41_Banner>("Banner").WindowBanner_OnButtonContinue();
        Assert.Equal(1, Time.timeScale);
        Touch(Find("Crate0")); Act();
        // Using an item on the banner only shows the points icon, which is gone again after 1.1 s.
        Touch(Find("Banner")); Use("QUANERIO_BlueEmpty");
        Assert.NotNull(Find("Icon_Points"));
        Engine.Run(1.1f);
        Assert.Null(Find("Icon_Points"));

        // Without three full boxes, touching the truck shows the boxes icon instead of the
        // highlight and does not select the truck. Acting and waiting 6 s leaves the farm loaded.
        Touch(Find("Truck"));
        Assert.True(Find("BoxesIcon") != null && Find("TruckON") == null);
        Assert.NotEqual("QUANERIO_Truck", GameManager.SelectedObject);
        Act();
        Engine.Run(6);
        Assert.Equal("Chapter04_01", Scene);
    }

    #endregion

    #region Chapter04_02

    void GiveBox()
    {
        // Acting on the truck stops the player until the player's used-animation end callback is
        // called. By then the blue full box is in the inventory.
        Touch(Find("Camion")); Act();
        Engine.Step();
        Assert.True(MovePlayer.IsStop);
        Quanerio.GetComponent<C42_QuanerioAnimations>().OnUsedAnimation_End();
        Touch(Find("Camion"), false);
    }

    void Letters(params int[] workers)
    {
        // Each listed worker gets the blue full box used on him. The test after this one shows
        // that a worker's letter replaces an earlier letter of the same kind.
        foreach (int i in workers) { GameObject w = Find("Worker" + i); Touch(w); Use("QUANERIO_BlueFull"); Touch(w, false); }
    }

    /// <summary>
    /// Child 1 of the chosen postman icon is the cross shown for a wrong letter.
    /// </summary>
    static bool Crossed(Func<C42_Postman, GameObject> icon) => icon(Find<C42_Postman>("Postman")).transform.GetChild(1).gameObject.activeSelf;

    [Fact]
    public void Port_PlayedToThePostman_LoadsTheMarket()
    {
        Load(SceneType.Chapter04_02);
        // The start trigger shows the papers icon. Using the ABC book opens its window and hides
        // that icon until the window is closed.
        Touch(Find("Start"));
        Assert.NotNull(Find("IconPapers"));
        Use("QUANERIO_Book_ABC");
        Assert.True(Find("WindowABC") != null && Find("IconPapers") == null);
        Find<C42_WindowABC>("ABC").OnButtonClose();
        Assert.Null(Find("WindowABC"));

        Touch(Find("Mission"));
        Assert.NotNull(Find("Icon_Mission"));
        GiveBox();
        Assert.True(Has("QUANERIO_BlueFull") && !MovePlayer.IsStop);
        Letters(2, 4, 8);
        // Workers 2, 4 and 8 hand over the transport, vegetable and country letters the postman
        // accepts.
        Assert.True(Has("QUANERIO_Transport_C") && Has("QUANERIO_Vegetable_B") && Has("QUANERIO_Country_B"));

        Assert.Null(Find("Icon_Points"));
        // Acting on the postman with nothing in hand only shows the points icon and clears the
        // selection. The trigger is left and entered again before the letter is used.
        Touch(Find("Postman")); Act();
        Assert.True(Find("Icon_Points") != null && Find("IconON") == null && GameManager.SelectedObject == "");
        Touch(Find("Postman"), false);
        Touch(Find("Postman"));
        Use("QUANERIO_Country_B");
        Assert.True(Find("Postman").transform.GetChild(0).GetComponent<Animator>().GetBool("isOk"));
        Assert.False(GameScreen.Instance.UI.activeSelf);
        // With all three letters right, the UI stays hidden. After 4 s the box and the transport
        // letter are gone and the ship machine plays its OK state. Three more seconds and a fade
        // lead to the market.
        Engine.Run(4);
        Assert.False(Has("QUANERIO_BlueFull") || Has("QUANERIO_Transport_C"));
        Assert.True(Find<Animator>("ShipMachine").GetBool("isOk"));
        Engine.Run(3);
        Fade();
        Assert.Equal("Chapter04_03", Scene);
    }

    [Fact]
    public void Postman_CrossesWrongLetters_WorkersKeepOneLetterEach()
    {
        Load(SceneType.Chapter04_02);
        GiveBox();
        // A second action on the truck neither stops the player nor highlights the truck, so the
        // box is given only once.
        Touch(Find("Camion")); Act();
        Assert.True(!MovePlayer.IsStop && Find("TruckON") == null);
        Letters(0, 4, 7);
        GameObject w = Find("Worker1");
        // A worker whose letter kind is already held answers with the points icon, and the held
        // letter stays.
        Touch(w); Use("QUANERIO_Transport_A");
        Assert.True(Find("Icon_Points") != null && Has("QUANERIO_Transport_A"));
        // The ABC book is not taken by a worker; the selection stays on the worker.
        Touch(w); Use("QUANERIO_Book_ABC");
        Assert.Equal("Worker", GameManager.SelectedObject);
        Touch(w, false);

        Touch(Find("Postman"));
        // With the letters of workers 0, 4 and 7, the postman crosses the transport and country
        // icons and plays his error animation.
        Use("QUANERIO_BlueFull");
        Assert.True(Crossed(p => p.Icon_Transport) && !Crossed(p => p.Icon_Vegetable) && Crossed(p => p.Icon_Country));
        Assert.True(Find("Postman").transform.GetChild(0).GetComponent<Animator>().GetBool("isError"));
        Touch(Find("Postman"), false);

        Letters(2);
        Assert.True(Has("QUANERIO_Transport_C") && !Has("QUANERIO_Transport_A"));
        Touch(Find("Postman"));
        Use("QUANERIO_Transport_C");
        // Replacing only the transport letter clears that cross. The country cross remains, and
        // eight seconds later the port is still loaded.
        Assert.True(!Crossed(p => p.Icon_Transport) && Crossed(p => p.Icon_Country));
        Engine.Run(8);
        Assert.Equal("Chapter04_02", Scene);
    }

    #endregion

    #region Chapter04_03

    static C43_WindowOrder Order => Find<C43_Salad>("Salad").WindowOrder.GetComponent<C43_WindowOrder>();
    static C43_WindowSoup Soup => Find<C43_Lover>("Lover").WindowSoup.GetComponent<C43_WindowSoup>();

    /// <summary>
    /// Unity's random generator is seeded before the load, so any random layout the market makes at
    /// start is the same on every run. Acting on the truck then gives the green and red full boxes.
    /// </summary>
    void OpenMarket()
    {
        UnityEngine.Random.InitState(4);
        Load(SceneType.Chapter04_03);
        Touch(Find("Camion")); Act(); Touch(Find("Camion"), false);
    }

    static void Spell(string word)
    {
        // Each letter presses the first interactable word button whose label equals it. The break
        // keeps it to one press per letter. A letter with no matching interactable button is
        // skipped without error.
        foreach (char ch in word)
            foreach (Button b in Order.WordButtons)
                if (b.interactable && b.transform.GetChild(0).GetComponent<TextMeshProUGUI>().text == ch.ToString()) { Order.OnButtonLetter(b); break; }
    }

    /// <summary>
    /// Rows and columns are counted from 1, so Letter(1, 2) is child 0 of row 0, child 1.
    /// </summary>
    static GameObject Letter(int row, int col) => Soup.Rows.GetChild(row - 1).GetChild(col - 1).gameObject;

    static void Drag(int r1, int c1, int r2, int c2)
    {
        // The screen position is built as (column, -row), so x grows to the right and y falls
        // downwards. For example, Drag(1, 2, 7, 2) runs from (2, -1) to (2, -7), straight down
        // column 2. Frames are stepped while the pointer is held, so the soup can follow the drag
        // before the release.
        var data = new PointerEventData { pointerCurrentRaycast = new RaycastResult { gameObject = Letter(r1, c1), screenPosition = new Vector2(c1, -r1) } };
        Soup.OnPointerDown(data);
        Engine.Step();
        data.pointerCurrentRaycast = new RaycastResult { gameObject = Letter(r2, c2), screenPosition = new Vector2(c2, -r2) };
        Engine.Step();
        Soup.OnPointerUp(data);
    }

    [Fact]
    public void Market_BothGamesDone_EndsTheGameThroughTipsAndTellUsToCredits()
    {
        OpenMarket();
        Assert.True(Has("QUANERIO_GreenFull") && Has("QUANERIO_RedFull"));
        Touch(Find("Start"));
        Assert.True(Find("IconSalad") != null && Find("IconTruck") == null);
        Touch(Find("Start"), false);

        // Acting on the first door stops the player. The fade moves the player to (-10, 4, 0), and
        // the used-animation callback frees the player again. The second door then neither selects
        // nor highlights.
        Touch(Find("Door01")); Act();
        Assert.True(MovePlayer.IsStop);
        Fade();
        Assert.Equal(new Vector3(-10, 4, 0), Quanerio.transform.position);
        Quanerio.GetComponent<C43_QuanerioAnimations>().OnUsedAnimation_End();
        Touch(Find("Door01"), false);
        Touch(Find("Door02"));
        Assert.True(string.IsNullOrEmpty(GameManager.SelectedObject) && Find("DoorON") == null);

        Touch(Find("Salad")); Use("QUANERIO_RedFull");
        // The three words completed in order finish the salad. One frame later the red box is
        // gone, and the window closes within 3 s.
        foreach (string word in new[] { "LECHUGA", "MANZANA", "PLATANO" }) Spell(word);
        Engine.Step();
        Assert.False(Has("QUANERIO_RedFull"));
        Engine.Run(3);
        Assert.Null(Find("WindowOrder"));
        Touch(Find("Salad"), false);

        Touch(Find("Lover")); Use("QUANERIO_GreenFull");
        // Five drags in the soup, each from a word's first letter to its last, finish it. The
        // fifth word's background is then shown and the green box is consumed.
        Drag(1, 2, 7, 2); Drag(2, 2, 2, 8); Drag(1, 8, 7, 8); Drag(5, 1, 5, 7); Drag(6, 3, 6, 10);
        Engine.Step();
        Assert.True(Soup.WordsBack.GetChild(4).gameObject.activeSelf);
        Assert.False(Has("QUANERIO_GreenFull"));
        Engine.Run(3);
        Assert.Null(Find("WindowSoup"));
        Touch(Find("Lover"), false);
        // Once the soup is solved, touching the lover again no longer selects it.
        Touch(Find("Lover"));
        Assert.NotEqual("Lover", GameManager.SelectedObject);

        Engine.Step();
        // After both games, the ending object White is swapped for White02. Acting on it saves
        // chapter 4 as current, sets the tips chapter after 1.1 s, and fades to the chapter end.
        // The chapter end shows chapter four's first tip, then leads on to Tell_Us and Credits.
        Assert.True(Find("White") == null && Find("White02") != null);
        Touch(Find("White02")); Act();
        Assert.Equal(4, new SaveManager().CurrentChapter);
        Engine.Run(1.1f);
        Assert.Equal(4, WindowTips.Chapter);
        Fade();
        Assert.Equal("Chapter_End", Scene);
        Engine.Step();
        Assert.Equal(TranslationManager.Get("Tips.Chapter04.Tip01"), Find<WindowTips>("GUI").TextTip.text);
        Find<WindowTips>("GUI").OnButtonContinue();
        Fade();
        Assert.Equal("Tell_Us", Scene);
        Find<WindowTellUs>("GUI").OnButtonContinue();
        Fade();
        Assert.Equal("Credits", Scene);

        // Loading the market again brings back White and not White02.
        Global.LoadScene(SceneType.Chapter04_03);
        Engine.Step(); Engine.Step();
        Assert.True(Find("White") != null && Find("White02") == null);
    }

    [Fact]
    public void WordOrder_AWrongWordNeedsReset()
    {
        OpenMarket();
        // Using the green box at the salad opens no order window and only shows the points icon.
        Touch(Find("Salad")); Use("QUANERIO_GreenFull");
        Assert.True(Find("WindowOrder") == null && Find("Icon_Points") != null);
        Touch(Find("Salad")); Use("QUANERIO_RedFull");
        // The reversed word fills the first line and marks it with the Order3 check. It disables
        // every letter button, shows Reset and counts 1/3. Reset clears the line and the check and
        // enables the buttons again.
        Spell("AGUHCEL");
        Assert.True(Order.Checks[0].gameObject.activeSelf && Order.Checks[0].sprite.name == "Order3");
        Assert.True(Array.TrueForAll(Order.WordButtons, b => !b.interactable) && Order.ButtonReset.activeSelf);
        Assert.Equal("1/3", Order.TextCounter.text);
        Order.OnButtonReset();
        Assert.True(Array.TrueForAll(Order.WordButtons, b => b.interactable) && !Order.Checks[0].gameObject.activeSelf);
        Assert.Equal("", Order.Word1Letters[0].text);
        // Spelling the word right then counts 2/3 with the Order2 check. The red box stays until
        // all three words are done.
        Spell("LECHUGA");
        Assert.Equal("2/3", Order.TextCounter.text);
        Assert.Equal("Order2", Order.Checks[0].sprite.name);
        Assert.True(Has("QUANERIO_RedFull"));
    }

    [Fact]
    public void WordSoup_CountsOnlyTheNextWordDraggedFromItsFirstLetter()
    {
        OpenMarket();
        Touch(Find("Lover")); Use("QUANERIO_GreenFull");
        // This drag ends on a raycast with no object. The selector is shown while the pointer is
        // held and hidden on release.
        var data = new PointerEventData { pointerCurrentRaycast = new RaycastResult { gameObject = Letter(1, 2), screenPosition = new Vector2(0, 0) } };
        Soup.OnPointerDown(data);
        data.pointerCurrentRaycast = new RaycastResult { screenPosition = new Vector2(3, 4) };
        Engine.Step();
        Assert.True(Soup.Selector.gameObject.activeSelf);
        Soup.OnPointerUp(data);
        Assert.False(Soup.Selector.gameObject.activeSelf);

        // The second word dragged first, the first word dragged backwards, and a single-cell drag
        // all leave the counter at 0/5. Only the first word dragged from its first letter counts,
        // and it shows its own background only.
        Drag(2, 2, 2, 8);
        Drag(7, 2, 1, 2);
        Drag(1, 2, 1, 2);
        Assert.Equal("0/5", Soup.TextCounter.text);
        Drag(1, 2, 7, 2);
        Assert.Equal("1/5", Soup.TextCounter.text);
        Assert.True(Soup.WordsBack.GetChild(0).gameObject.activeSelf && !Soup.WordsBack.GetChild(1).gameObject.activeSelf);
        Assert.False(Soup.Selector.gameObject.activeSelf);
    }

    #endregion
}
