using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using static Chapter3Scenes;

/// <summary>
/// Chapter 3 (EDU): the school, the bus and the shopping centre, built as the C31_/C32_/C33_
/// scripts look them up, and what the engine delivers to them (triggers, clicks, animation events).
/// </summary>
public static class Chapter3Scenes
{
    public static void Register()
    {
        Engine.RegisterScene("Chapter03_01", Build01);
        Engine.RegisterScene("Chapter03_02", Build02);
        Engine.RegisterScene("Chapter03_03", Build03);
    }

    #region Building

    /// <summary>A scene object with a trigger collider at local x.</summary>
    static GameObject At(string name, float x, GameObject parent = null)
    {
        GameObject go = Host.Obj(name, parent);
        go.transform.localPosition = new Vector3(x, 0, 0);
        Host.Add<BoxCollider2D>(go);
        return go;
    }

    /// <summary>A script whose fields set wires (indexed children first); each GameObject field
    /// left empty gets a hidden child of its name whose child 0 is a sprite (highlights, icons).</summary>
    static T Put<T>(GameObject go, Action<T> set = null) where T : MonoBehaviour
    {
        T c = Host.Add(go, set);
        foreach (FieldInfo f in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Instance))
            if (f.FieldType == typeof(GameObject) && (GameObject)f.GetValue(c) == null)
                f.SetValue(c, Kid(f.Name, go, false, true));
        return c;
    }

    static T Put<T>(string name, float x, GameObject parent = null, Action<T> set = null) where T : MonoBehaviour => Put(At(name, x, parent), set);

    static GameObject Kid(string name, GameObject parent, bool active = true, bool sprite = false)
    {
        GameObject go = Host.Obj(name, parent, active);
        if (sprite) Host.Make<SpriteRenderer>("Sprite", go);
        return go;
    }

    static Animator Anim(GameObject go) => Host.Add<Animator>(go);

    /// <summary>The school: hallway (root), teachers' room with the stairs, rooms of doors upstairs.</summary>
    public static void Build01()
    {
        GameObject p = Host.Chapter("EDU");
        GameObject hall = Host.Obj("Hallway"), teachers = At("TeachersRoom", 100), doors = At("DoorsRoom", 200);
        teachers.SetActive(false);
        doors.SetActive(false);
        Anim(p);
        Host.Add<C31_EduAnimations>(p);
        Put<C31_Icons>("Icons", 0, p);

        GameObject downstairs = At("Downstairs", 25), down = At("Door_Down", 0, doors);
        C31_Rooms rooms = Host.Make<C31_Rooms>("Rooms", doors, r =>
        {
            r.DoorDestinations = new[] { At("Door_2", 30, doors), At("Room2Spot", 0, doors) };
            r.furniture = Enumerable.Range(0, 3).Select(i => Kid("Furniture" + i, doors, i == 0)).ToList();
        });
        Put<C31_Door>(down, d => { Kid("DoorON", down, false); d.Rooms = rooms; d.DoorDestiny = downstairs; });
        Put<C31_Door>("Door_1", 10, doors, d => { Kid("DoorON", d.gameObject, false); d.Rooms = rooms; d.DoorDestiny = rooms.DoorDestinations[0]; });
        Put<C31_Door>(rooms.DoorDestinations[0], d => { Kid("DoorON", d.gameObject, false); d.Rooms = rooms; d.DoorDestiny = downstairs; });
        Host.Add<C31_Edu>(p, e => { e.DoorsRoom = doors; e.TeachersRoom = teachers; e.StarisDestination = down; });

        C31_BioTeacher bio = Put<C31_BioTeacher>("BioTeacher", 2, teachers, b => b.TeacherAnimator = Anim(b.gameObject));
        Put<C31_TeacherChat>("TeacherChat", 5, teachers);
        At("Stairs", 10, teachers);
        GameObject entry = At("TeacherRoomEntry", 0, teachers);

        Put<C31_Start>("Start", 0);
        Put<C31_ChocMachine>("ChocMachine", 5);
        Put<C31_Secretary>("Secretary", 10, null, s => { Kid("Desk", s.gameObject); Anim(Kid("Lady", s.gameObject)); });
        Put<C31_TeacherDoor>("TeacherDoor", 15, null, d =>
        {
            Kid("DoorON", d.gameObject, false);
            d.DoorDestiny = entry; d.TeacherRoom = teachers; d.Hallway = hall; d.BioTeacher = bio.gameObject;
        });
        Put<C31_Children>("Children", 20, null, c =>
        {
            foreach (string n in new[] { "KidsTeacher", "Bonnet", "Freak", "GodChild", "LittleBoy" }) Anim(Kid(n, c.gameObject, n != "KidsTeacher"));
            c.CurrentPlayer = p.transform;
        });
        Put<C31_Clara>("Clara", 30, null, c => Anim(Kid("ClaraSprite", c.gameObject)));
        At("HOUSE_WallExt_Right", 40);
    }

    /// <summary>The bus: camera intro, passengers, two windows, the big guy, the stop button and its display.</summary>
    public static void Build02()
    {
        GameObject p = Host.Chapter("EDU"), cam = GameObject.Find("Main Camera");
        Anim(p);
        Host.Add<C32_EduAnimations>(p);
        Host.Add<C32_Edu>(p);
        Put<C32_Icons>("Icons", 0, p);
        Host.Add<C32_CameraAnimation>(cam, c => { c.MovePlayer = p.GetComponent<MovePlayer>(); c.FollowPlayer = cam.GetComponent<FollowPlayer>(); c.CameraAnimator = Anim(cam); });

        C32_Display display = Put<C32_Display>("Display", 0, null, d =>
        {
            GameObject lights = Kid("Lights", d.gameObject);
            d.Lights = Enumerable.Range(0, 5).Select(i => Kid("Light" + i, lights, i == 0)).ToArray();
            foreach (string n in new[] { "ON", "OFF", "MallStopGreen" }) Kid(n, d.gameObject);
        });
        C32_Window left = Put<C32_Window>("Window_L", -4), right = Put<C32_Window>("Window_R", 6);
        Host.Secret(left.SecretItem);
        Put<C32_BigGuy>("BigGuy", 0, null, b => { Anim(b.gameObject); b.WindowLeft = left; b.WindowRight = right; b.ButtonPosition = new Vector2(4, 0); });
        Put<C32_ButtonStop>("ButtonStop", 4, null, b => b.Display = display);
        Put<C32_FatBoy>("FatBoy", 2, null, c => Anim(c.gameObject));
        Put<C32_Homeless>("Homeless", -2, null, c => Anim(c.gameObject));
        Put<C32_OldLady>("OldLady", 8, null, c => Anim(c.gameObject));
        Put<C32_Driver>("Driver", 12, null, c => Anim(c.gameObject));
    }

    /// <summary>The shopping centre: the lift Nico repairs, the energy, the burger shop, the retro car and the change game.</summary>
    public static void Build03()
    {
        GameObject p = Host.Chapter("EDU");
        for (int i = 1; i <= 3; i++) Host.Add<C33_EduAnimations>(Anim(Kid("Animations0" + i, p)).gameObject);
        Put<C33_Icons>("Icons", 0, p);
        Host.Add<C33_Edu>(p);

        Put<C33_Start>("Start", 0);
        Put<C33_ChimoBayo>("ChimoBayo", 2, null, c => Anim(c.gameObject));
        Put<C33_Wrench>("Wrench", 4);
        Put<C33_NicoRepairing>("NicoRepairing", 6, null, n => n.Nico = Anim(Kid("Nico", n.gameObject)));
        GameObject e0 = At("Elevator_0R", 8), e1 = At("Elevator_1R", 8);
        e1.transform.localPosition = new Vector3(8, 10, 0);
        foreach (var (a, b) in new[] { (e0, e1), (e1, e0) })
            Put<C33_Elevator>(a, e => { Kid("Door", a); Kid("DoorON", a, false); e.DoorDestiny = b; });

        Put<C33_ShoppingCart>("ShoppingCart", 10);
        GameObject basket = Kid("PlacedBasket", null);
        Put<C33_RetroEnergy>("Retro_Energy", 12, null, r =>
        {
            r.LightsON = Kid("LightsON", r.gameObject, false);
            foreach (string n in new[] { "Socket", "Activated", "Desactivated" }) Kid(n, r.gameObject);
            r.Basket = basket;
        });
        Put<C33_GuardBooth>("GuardBooth", 14, null, g => { g.Basket = basket; g.ParkingMan = Anim(Kid("ParkingMan", g.gameObject)); Kid("IconLadder", g.ParkingMan.gameObject, false); });

        GameObject mc = Kid("WindowMcDonalds", null, false), game = Kid("Game", mc);
        Host.Add<C33_BurgerGame>(game, g =>
        {
            g.FoodArray = Enumerable.Range(0, 5).Select(i => Host.Make<Image>("Food" + i, game)).ToArray();
            g.Sprites = Host.Sprites("Food", 12);
            g.TextLevel = Host.Text("TextLevel", game);
            g.Buttons = Enumerable.Range(0, 12).Select(i =>
            {
                Button b = Host.Button("Piece" + i, game);
                Host.Add<Image>(b.gameObject);
                Host.Make<Image>("Label", b.gameObject);
                C33_BurgerGameButton cb = Host.Add<C33_BurgerGameButton>(b.gameObject, x => { x.Index = i; x.Sprites = Host.Sprites("Button", 3); });
                b.onClick.AddListener(() => g.OnButtonClick(cb));
                return b;
            }).ToList();
        });
        Put<C33_BurgerShop>("BurgerShop", 16, null, s => s.WindowMcDonalds = mc);
        Put<C33_RetroCar>("RetroCar", 18);

        GameObject cw = Kid("WindowChangeGame", null, false);
        Host.Add<C33_ChangeGame>(cw, g =>
        {
            g.Window = cw;
            float[] coins = { 2, 1, .5f, .2f, .1f, .05f, .02f, .01f };
            g.Buttons = coins.Select((v, i) =>
            {
                Button b = Host.Button("Coin" + i, cw);
                C33_ChangeGameButton cb = Host.Add<C33_ChangeGameButton>(b.gameObject, x =>
                {
                    x.ButtonImage = Host.Add<Image>(b.gameObject); x.CoinsCountText = Host.Text("Count", b.gameObject); x.SpriteList = Host.Sprites("Coin", 3).ToList();
                });
                b.onClick.AddListener(() => { g.AddCoin(v); cb.AddCounter(); });
                return cb;
            }).ToList();
            (g.ResetButton = Host.Button("Reset", cw)).onClick.AddListener(g.OnResetButtonClick);
            (g.CheckButton = Host.Button("Check", cw)).onClick.AddListener(g.CheckCoins);
            g.OperationText = Host.Text("Operation", cw); g.SolutionText = Host.Text("Solution", cw); g.TotalCoinsText = Host.Text("TotalCoins", cw);
        });
        Put<C33_ChangeMachine>("Change_Machine", 20, null, m =>
        {
            m.ChangeMachineON = Kid("ChangeMachineON", m.gameObject, false); m.PowerON = Kid("PowerON", m.gameObject, false); m.PowerOFF = Kid("PowerOFF", m.gameObject);
            m.WindowChangeGame = cw;
        });
        Put<C33_Bathrooms>("Bathrooms", 22);
        Put<C33_EndLevel>("EndLevel", 24);
    }

    #endregion

    #region What the engine delivers

    /// <summary>Trigger enter (or exit) between EDU and a scene object, sent to both as Unity does.</summary>
    public static void Touch(string name, bool enter = true)
    {
        string m = enter ? "OnTriggerEnter2D" : "OnTriggerExit2D";
        GameObject o = GameObject.Find(name), p = GameObject.Find("EDU");
        Engine.Send(o, m, p.GetComponent<BoxCollider2D>());
        Engine.Send(p, m, o.GetComponent<BoxCollider2D>());
    }

    public static void Act() => GameScreen.Instance.OnButtonAction();
    public static void Use(string item) => InventoryManager.GetItem(item).UseItem();
    public static InventoryItem Item(string item) => InventoryManager.GetItem(item);

    /// <summary>The use clip's end event, on EDU's active animator objects.</summary>
    public static void UsedEnd()
    {
        foreach (Transform t in GameObject.Find("EDU").GetComponentsInChildren<Transform>()) Engine.Send(t.gameObject, "OnUsedAnimation_End");
    }

    /// <summary>A click, ignored as in Unity while the button is disabled or not interactable.</summary>
    public static void Click(string name)
    {
        Button b = Host.Find<Button>(name);
        if (b.enabled && b.interactable) b.onClick.Invoke();
    }

    public static bool Until(Func<bool> done, float seconds)
    {
        for (float t = 0; t < seconds && !done(); t += .02f) Engine.Step();
        return done();
    }

    /// <summary>Active in the scene (names used here are unique among active objects).</summary>
    public static bool On(string name) => GameObject.Find(name) != null;

    #endregion
}

public class Chapter3Tests : World
{
    static GameObject Edu => GameObject.Find("EDU");
    static string Selected => GameManager.SelectedObject;

    public Chapter3Tests() => GameManager.SelectedObject = string.Empty;

    static void Load(SceneType scene)
    {
        Register();
        Global.LoadScene(scene);
        Engine.Step();
        Engine.Step();
    }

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
        Touch("TeacherDoor"); Act(); UsedEnd(); Touch("TeacherDoor", false);
        Assert.True(On("IconForbidden"));

        Touch("Children");
        Assert.True(Until(() => C31_Children.HaveEduScared, 12));
        Assert.True(Edu.transform.position.x < -30 && !MovePlayer.Left && !MovePlayer.Block && !On("Message01"));
        Touch("Children", false);

        Touch("ChocMachine"); Use("EDU_Wallet"); UsedEnd(); Touch("ChocMachine", false);
        Touch("Secretary"); Use("EDU_Snack"); UsedEnd(); Touch("Secretary", false);
        Assert.True(Item("EDU_Snack2") && Item("EDU_Wallet") && On("IconHappy"));
        Engine.Step();
        Assert.Null(Item("EDU_Snack"));

        Touch("TeacherDoor"); Act(); UsedEnd(); Host.BlackScreen(); Touch("TeacherDoor", false);
        Assert.Equal(100, Edu.transform.position.x);
        Assert.True(On("BioTeacher") && On("GymTalk") && !On("Hallway"));
        Touch("BioTeacher"); Act(); Touch("BioTeacher", false);
        Assert.True(On("KidsTeacher") && MovePlayer.IsStop && !GameScreen.Instance.UI.activeSelf);
        Assert.True(Host.Find<Animator>("Bonnet").GetBool("isCrying"));
        Engine.Run(1.5f); UsedEnd();
        Assert.True(!On("BioTeacher") && !MovePlayer.IsStop && GameScreen.Instance.UI.activeSelf);

        Touch("Stairs");
        Assert.True(MovePlayer.IsStop);
        Host.BlackScreen();
        Assert.True(On("DoorsRoom") && !On("TeachersRoom") && Edu.transform.position.x == 200);
        Touch("Door_Down"); Assert.Empty(Selected); Touch("Door_Down", false);
        Walk(true, 2.5f);
        Touch("Door_1"); Act(); UsedEnd(); Host.BlackScreen(); Touch("Door_1", false);
        Assert.True(On("Furniture1") && !On("Furniture0") && Edu.transform.position.x == 230);
        Touch("Door_2"); Assert.Empty(Selected); Touch("Door_2", false);
        Touch("Door_Down"); Act(); UsedEnd(); Host.BlackScreen(); Touch("Door_Down", false);
        Assert.True(On("Furniture0") && Edu.transform.position.x == 25);

        Touch("Children"); Engine.Step();
        Assert.False(MovePlayer.Left);
        Touch("Children", false);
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
        Assert.True(On("IconSofia"));
        Use("EDU_Wallet");
        Assert.True(On("Icon_Points") && !On("IconSofia"));

        Touch("Secretary"); Use("EDU_Wallet"); UsedEnd();
        Assert.True(On("Icon_Points") && Item("EDU_Wallet"));
        Assert.Empty(Selected);
        Touch("Secretary", false);

        Touch("TeacherDoor"); Use("EDU_Wallet"); UsedEnd();
        Assert.True(On("Icon_Points"));
        Touch("TeacherDoor", false);
        Touch("TeacherDoor"); Act(); UsedEnd(); Touch("TeacherDoor", false);
        Animator lady = Host.Find<Animator>("Lady");
        Assert.True(lady.GetBool("isAngry") && On("Hallway") && !On("TeachersRoom"));
        Touch("Secretary");
        Assert.False(On("SecretaryON"));
        Touch("Secretary", false);
        Engine.Run(2.1f);
        Assert.True(lady.GetBool("isReading") && !lady.GetBool("isAngry") && !On("IconForbidden"));

        Touch("HOUSE_WallExt_Right");
        Walk(true, 1);
        Assert.Equal(0, Edu.transform.position.x);
        Walk(false, 1);
        Assert.Equal(-4, Edu.transform.position.x, 2);
        Touch("HOUSE_WallExt_Right", false);
        Walk(true, 1);
        Assert.Equal(0, Edu.transform.position.x, 2);

        Touch("Children"); Engine.Run(1);
        Assert.True(MovePlayer.Left && On("Message01") && Edu.transform.position.x < -3);
        Touch("ChocMachine");
        Assert.False(On("MachineON"));
        Assert.Empty(Selected);
    }

    [Fact]
    public void School_PlayedAgain_TheFirstDoorUpstairsAnswers()
    {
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
        Assert.True(!move.enabled && !GameScreen.Instance.UI.activeSelf && On("Icon_Start"));
        Host.Find<C32_CameraAnimation>("Main Camera").OnAnimationEnd();
        Engine.Step();
        Assert.True(move.enabled && GameScreen.Instance.UI.activeSelf && !On("Icon_Start"));
        Assert.True(Host.Find<FollowPlayer>("Main Camera").enabled && !Host.Find<C32_CameraAnimation>("Main Camera"));

        Touch("FatBoy"); Use("EDU_Snack2"); UsedEnd(); Touch("FatBoy", false);
        Touch("Window_R"); Act(); UsedEnd(); Touch("Window_R", false);
        Engine.Step();
        Assert.True(Until(() => !C32_BigGuy.IsMoving, 5));
        Assert.True(C32_BigGuy.IsOnButton && GameObject.Find("BigGuy").transform.position.x >= 4);
        Touch("Homeless"); Use("EDU_Apple"); Touch("Homeless", false);
        Touch("OldLady"); Use("EDU_Cushion"); UsedEnd(); Touch("OldLady", false);
        Touch("Driver");
        Assert.False(GameScreen.Instance.ButtonAction.activeSelf);
        Use("EDU_Candy"); UsedEnd(); Touch("Driver", false);
        Engine.Step();
        Assert.True(C32_Driver.HasCandy && On("ON") && !On("OFF") && Item("EDU_Wallet"));
        Assert.False(Item("EDU_Snack2") || Item("EDU_Apple") || Item("EDU_Cushion") || Item("EDU_Candy"));

        Touch("Window_L"); Act(); UsedEnd(); Touch("Window_L", false);
        Press(GameObject.Find("SecretItem").transform.position);
        Assert.False(On("SecretItem"));
        GameScreen.Instance.WindowSecret.GetComponentInChildren<WindowSecretItem>().OnButtonClose();
        Assert.Equal(1, new SaveManager().SecretItemsFound[7]);
        Touch("Window_R"); Act(); UsedEnd(); Touch("Window_R", false);
        Engine.Step();
        Assert.True(Until(() => !C32_BigGuy.IsMoving, 5));
        Assert.True(C32_BigGuy.IsOnHomeless && GameObject.Find("BigGuy").transform.position.x <= 0);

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
        Touch("FatBoy"); Use("EDU_Wallet");
        Assert.True(On("Icon_Points") && Item("EDU_Snack2"));
        Assert.Empty(Selected);
        Touch("FatBoy", false);
        Touch("Homeless");
        Assert.Empty(Selected);
        Touch("Homeless", false);
        Touch("ButtonStop"); Act();
        Assert.True(On("Icon_Points") && SceneManager.GetActiveScene().name == "Chapter03_02");
        Assert.Empty(Selected);
        Touch("ButtonStop", false);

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
        Touch("Wrench"); Act(); UsedEnd(); Touch("Wrench", false);
        Touch("NicoRepairing"); Use("EDU_Wrench");
        Assert.True(Until(() => C33_NicoRepairing.HasFinished, 10));
        Touch("Elevator_0R"); Act(); UsedEnd(); Host.BlackScreen(); Touch("Elevator_0R", false);
        Assert.Equal(new Vector3(8, 9, 0), Edu.transform.position);
        Touch("Elevator_1R");
        Assert.Empty(Selected);
        Touch("Elevator_1R", false);
        Touch("ShoppingCart"); Act(); UsedEnd(); Touch("ShoppingCart", false);
        Touch("Retro_Energy"); Use("EDU_Basket"); UsedEnd(); Touch("Retro_Energy", false);
        Engine.Step();
        Assert.True(On("PlacedBasket") && !Item("EDU_Basket"));
        Touch("GuardBooth"); Act();
        Assert.True(Until(() => !MovePlayer.IsStop, 14));
        Touch("GuardBooth", false);
    }

    /// <summary>Watches the pieces shown, then clicks them back in that order.</summary>
    static void Burger(C33_BurgerGame g, int pieces)
    {
        Assert.True(Until(() => g.Buttons.All(b => b.enabled && b.interactable), 12));
        Assert.Equal(pieces - 2 + "-3", g.TextLevel.text);
        List<int> shown = g.FoodArray.Take(pieces).Select(i => Array.IndexOf(g.Sprites, i.sprite)).ToList();
        Assert.Equal(0, shown[0]);
        Assert.Equal(pieces, shown.Distinct().Count());
        foreach (int i in shown) Click("Piece" + i);
        Assert.Equal(pieces, g.FoodArray.Count(i => i.enabled));
    }

    static void Pay(params int[] coins)
    {
        foreach (int c in coins) Click("Coin" + c);
        Click("Check");
        Engine.Run(2.1f);
    }

    [Fact]
    public void Centre_PlayedToTheEndOfTheChapter()
    {
        WindowTips.Chapter = 0;
        Load(SceneType.Chapter03_03);
        Touch("Start");
        Assert.True(On("IconEat") && On("IconPlayGames") && !On("IconBus"));
        Touch("Start", false);
        Touch("ChimoBayo");
        Assert.True(On("ChimoON") && On("RetroDoor"));
        Touch("ChimoBayo", false);
        Touch("Elevator_0R");
        Assert.Empty(Selected);
        Touch("Elevator_0R", false);

        PowerUp();
        Assert.True(C33_RetroEnergy.IsActivated && On("Activated") && On("PowerON") && !On("PowerOFF") && !On("FrikiBoys") && !On("RetroDoor"));
        Assert.True(Item("EDU_Basket") && !On("PlacedBasket") && !Host.Find<Animator>("ChimoBayo").GetBool("isCall"));

        UnityEngine.Random.InitState(7);
        Touch("BurgerShop"); Act();
        C33_BurgerGame g = Host.Find<C33_BurgerGame>("Game");
        Assert.True(!GameScreen.Instance.UI.activeSelf && g.FoodArray.Count(i => i.enabled) == 1);
        Engine.Run(1.1f);
        Assert.Equal(2, g.FoodArray.Count(i => i.enabled));
        foreach (int pieces in new[] { 3, 4, 5 }) Burger(g, pieces);
        Assert.True(Until(() => !On("WindowMcDonalds"), 4));
        Assert.True(C33_Edu.ClaraHasEaten && GameScreen.Instance.UI.activeSelf);
        Touch("BurgerShop", false);

        Touch("RetroCar"); Act(); Touch("RetroCar", false);
        Assert.True(On("Clara") && On("Animations01") && !On("Animations02"));
        Touch("Change_Machine"); Use("EDU_Wallet"); Touch("Change_Machine", false);
        Assert.True(On("WindowChangeGame") && !GameScreen.Instance.UI.activeSelf);
        Pay(1, 2);
        Pay(0, 3, 4, 5);
        Pay(0, 1, 2, 3, 4, 5, 6, 7);
        Assert.True(Item("EDU_ChangeCoin") && !On("WindowChangeGame") && GameScreen.Instance.UI.activeSelf);

        Touch("RetroCar");
        Assert.False(GameScreen.Instance.ButtonAction.activeSelf);
        Use("EDU_ChangeCoin"); Host.BlackScreen(); Touch("RetroCar", false);
        Assert.True(C33_Edu.ClaraHasPlayed && !On("Clara") && On("Animations02"));
        Touch("Bathrooms"); Act(); Host.BlackScreen(); Touch("Bathrooms", false);
        Assert.True(C33_Edu.ClaraHasPee && On("Animations03") && !On("Animations02"));
        Touch("Start");
        Assert.True(On("IconBus") && !On("IconEat"));
        Touch("Start", false);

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
        Touch("BurgerShop"); Act();
        Assert.True(On("FrikiBoys_IconForbidden01") && MovePlayer.IsStop && !On("WindowMcDonalds"));
        Engine.Run(2.1f);
        Assert.True(!On("FrikiBoys_IconForbidden01") && !MovePlayer.IsStop && GameScreen.Instance.UI.activeSelf);
        Touch("BurgerShop", false);
        Touch("Change_Machine");
        Assert.Empty(Selected);
        Touch("Change_Machine", false);
        Touch("GuardBooth"); Act();
        Assert.True(On("IconBall"));
        Touch("GuardBooth", false);
        Touch("Retro_Energy"); Use("EDU_Wallet");
        Assert.True(On("Icon_Points") && !On("PlacedBasket"));
        Touch("Retro_Energy", false);

        Touch("Wrench"); Act(); UsedEnd(); Touch("Wrench", false);
        Touch("NicoRepairing"); Use("EDU_Wallet");
        Assert.True(On("Icon_Points") && On("NicoRepairing"));
        Use("EDU_Wrench");
        Assert.True(Until(() => C33_NicoRepairing.HasFinished, 10) && !On("NicoRepairing"));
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
        UnityEngine.Random.InitState(1);
        Touch("BurgerShop"); Act();
        C33_BurgerGame g = Host.Find<C33_BurgerGame>("Game");
        Burger(g, 3);
        Assert.True(Until(() => g.Buttons.All(b => b.enabled && b.interactable), 12));
        Click("Piece1");
        Assert.Equal("Button2", Host.Find<Image>("Piece1").sprite.name);
        Engine.Run(2.1f);
        Assert.True(!On("WindowMcDonalds") && GameScreen.Instance.UI.activeSelf && !C33_Edu.ClaraHasEaten);
        Touch("BurgerShop", false);
        Touch("BurgerShop"); Act(); Touch("BurgerShop", false);
        Assert.Equal("1-3", g.TextLevel.text);

        Touch("Change_Machine"); Use("EDU_Wallet");
        Assert.True(On("Icon_Points") && !On("WindowChangeGame"));
        Touch("Change_Machine", false);
        Touch("RetroCar"); Act(); Touch("RetroCar", false);
        Touch("Change_Machine"); Use("EDU_Wallet"); Touch("Change_Machine", false);
        C33_ChangeGame c = Host.Find<C33_ChangeGame>("WindowChangeGame");
        Click("Coin0"); Click("Coin0"); Click("Coin0");
        Assert.Equal("2/2", c.TotalCoinsText.text);
        Assert.Equal("x2", c.Buttons[0].CoinsCountText.text);
        Click("Reset");
        Assert.Equal("0/2", c.TotalCoinsText.text);
        Assert.Equal("x0", c.Buttons[0].CoinsCountText.text);
        Pay(1, 2);
        Assert.Equal("0/4", c.TotalCoinsText.text);
        Pay(0, 0);
        Assert.True(!On("WindowChangeGame") && !Item("EDU_ChangeCoin") && GameScreen.Instance.UI.activeSelf);
        Touch("Change_Machine"); Use("EDU_Wallet");
        Assert.Equal("0/2", c.TotalCoinsText.text);
    }

    #endregion
}
