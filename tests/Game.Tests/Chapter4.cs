using System;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>Chapter 4 (QUANERIO): the farm, the port and the market, built as the C41_/C42_/C43_ scripts look them up.</summary>
public static class Chapter4Scenes
{
    public static readonly BugType[] Bugs = { BugType.QUANERIO_ScareBug, BugType.QUANERIO_HappyBug, BugType.QUANERIO_LazyBug };

    public static void Register()
    {
        Host.Register();
        Engine.RegisterScene("Chapter04_01", Build01);
        Engine.RegisterScene("Chapter04_02", Build02);
        Engine.RegisterScene("Chapter04_03", Build03);
    }

    static GameObject Trig(string name, float x, GameObject parent = null, bool active = true)
    {
        GameObject go = Host.Obj(name, parent, active);
        go.transform.localPosition = new Vector3(x, 0, 0);
        Host.Add<BoxCollider2D>(go);
        return go;
    }

    /// <summary>A hint icon: child 0 is its sprite.</summary>
    static GameObject Icon(string name, GameObject parent, bool active = false)
    {
        GameObject go = Host.Obj(name, parent, active);
        Host.Make<SpriteRenderer>("Sprite", go);
        return go;
    }

    /// <summary>An object whose child 0 holds the character's Animator.</summary>
    static GameObject Character(string name, float x)
    {
        GameObject go = Trig(name, x);
        Host.Make<Animator>("Sprite", go);
        return go;
    }

    static GameObject Player<TQ, TA>(float x) where TQ : Component where TA : Component
    {
        GameObject p = Host.Chapter("QUANERIO", x);
        Host.Add<Animator>(p);
        Host.Add<TQ>(p);
        Host.Add<TA>(p);
        Trig("LimitLeft", x - 3);
        return p;
    }

    static GameObject Box(string name, BoxType type, float x, GameObject parent, bool active)
    {
        GameObject b = Trig(name, x, parent, active);
        Host.Add<C41_Box>(b, c =>
        {
            c.BoxType = type;
            c.BoxON = Host.Make<SpriteRenderer>("BoxON", b, null, false).gameObject;
            c.BoxOFF = Host.Make<SpriteRenderer>("BoxOFF", b).gameObject;
            c.Sprites = Host.Sprites("Box", 8);
        });
        return b;
    }

    /// <summary>The farm: crates, bughouse, banner, three plant groups (Farmer, Box, Plant, Hands) and the truck.</summary>
    public static void Build01()
    {
        GameObject p = Player<C41_Quanerio, C41_QuanerioAnimations>(-53);
        GameObject ic = Host.Obj("Icons", p);
        Host.Add<C41_Icons>(ic, i => { i.Icon_Points = Icon("Icon_Points", ic); i.Icon_DontKnow = Icon("Icon_DontKnow", ic); i.Icon_Exit = Icon("Icon_Exit", ic); });
        GameObject start = Trig("Start", -53);
        Host.Add<C41_Start>(start, s => { s.IconTruck = Host.Obj("IconTruck", start); s.IconBoxes = Host.Obj("IconBoxes", start); });
        Host.Make<C41_WindowHelp>("WindowHelp");
        for (int i = 0; i < 3; i++) Box("Crate" + i, (BoxType)i, -51 + i, null, true);

        GameObject win = Host.Obj("WindowBughouse", null, false);
        Host.Add<C41_WindowBughouse>(win, w =>
        {
            w.ButtonSprite = Host.Sprites("Bug", 2);
            w.buttons = new Button[6];
            for (int i = 0; i < 6; i++) Host.Add<Image>((w.buttons[i] = Host.Button("Bug" + (i + 1), win)).gameObject);
        });
        GameObject bh = Trig("Bughouse", -47);
        Host.Add<C41_Bughouse>(bh, b => { b.BughouseON = Host.Obj("BughouseON", bh); b.WindowBughouseUI = win; });
        GameObject banner = Trig("Banner", -45);
        Host.Add<C41_Banner>(banner, b => { b.BannerON = Host.Obj("BannerON", banner); b.WindowBannerUI = Host.Obj("WindowBanner", null, false); });

        for (int i = 0; i < 3; i++)
        {
            GameObject g = Host.Obj("Plant" + i);
            g.transform.position = new Vector3(-40 + 8 * i, 0, 0);
            GameObject farmer = Trig("Farmer", -3.5f, g);
            C41_FarmerAnimation fa = Host.Add<C41_FarmerAnimation>(Host.Make<Animator>("Sprite", farmer).gameObject);
            Host.Obj("Hint", farmer, false);
            GameObject box = Box("Box" + i, (BoxType)i, 0, g, false);
            GameObject plant = Trig("Plant", 0, g);
            BugType bug = Bugs[i];
            BoxType color = (BoxType)i;
            fa.Plant = Host.Add<C41_Plant>(plant, c =>
            {
                c.PlantON = Host.Obj("PlantON", plant);
                c.PlantGrowON = Host.Obj("PlantGrowON", plant, false);
                c.Box = box;
                c.Farmer = fa;
                c.FarmerCollider = farmer.GetComponent<BoxCollider2D>();
                c.RequiredBoxType = color;
                c.RequiredBugType = bug;
            });
            Host.Add<C41_SceneHands>(Host.Make<Animator>("Hands", g).gameObject, h => { h.BoxColor = color; h.BugType = bug; });
        }

        GameObject truck = Trig("Truck", -10);
        Host.Add<C41_Truck>(truck, t => { t.TruckON = Host.Obj("TruckON", truck, false); t.BoxesIcon = Host.Obj("BoxesIcon", truck); t.HandIcon = Host.Obj("HandIcon", truck); });
    }

    static GameObject Letter(string name, GameObject parent)
    {
        GameObject go = Host.Obj(name, parent);
        Host.Obj("Letter", go);
        Host.Obj("Cross", go, false);
        return go;
    }

    /// <summary>The port: the ABC book's window, the truck ("Camion"), nine workers (Index 0..8) and the postman.</summary>
    public static void Build02()
    {
        GameObject p = Player<C42_Quanerio, C42_QuanerioAnimations>(-54);
        GameObject ic = Host.Obj("Icons", p);
        Host.Add<C42_Icons>(ic, i =>
        {
            i.Icon_Points = Icon("Icon_Points", ic); i.Icon_DontKnow = Icon("Icon_DontKnow", ic); i.Icon_Mission = Icon("Icon_Mission", ic);
            i.Icon_Truck = Icon("Icon_Truck", ic); i.Icon_Tomato = Icon("Icon_Tomato", ic); i.Icon_Holland = Icon("Icon_Holland", ic); i.Icon_Exit = Icon("Icon_Exit", ic);
        });
        Trig("Mission", -52); Trig("Tomato", -30); Trig("Holland", -20);
        GameObject start = Trig("Start", -54);
        Host.Add<C42_Start>(start, s => { s.IconBox = Host.Obj("IconBox", start); s.IconPapers = Host.Obj("IconPapers", start); s.IconExpress = Host.Obj("IconExpress", start); });
        Host.Make<C42_WindowABC>("ABC", null, a => a.Window = Host.Obj("WindowABC", null, false));
        GameObject truck = Trig("Camion", -45);
        Host.Add<C42_Truck>(truck, t => t.TruckON = Host.Obj("TruckON", truck));
        for (int i = 0; i < 9; i++)
        {
            GameObject w = Character("Worker" + i, -40 + 2 * i);
            int index = i;
            Host.Add<C42_Worker>(w, c => { c.Index = index; c.IconWord = Host.Make<Animator>("IconWord", w).gameObject; });
        }
        GameObject post = Character("Postman", -10);
        Host.Add<C42_Postman>(post, c =>
        {
            c.IconON = Host.Obj("IconON", post);
            c.Icon_Transport = Letter("Icon_Transport", post);
            c.Icon_Vegetable = Letter("Icon_Vegetable", post);
            c.Icon_Country = Letter("Icon_Country", post);
            c.ShipMachineAnimator = Host.Make<Animator>("ShipMachine");
        });
    }

    /// <summary>n objects named prefix0.., each with a T (or just its Transform).</summary>
    static T[] Many<T>(string prefix, int n, GameObject parent, Action<GameObject> set = null) where T : Component
    {
        var all = new T[n];
        for (int i = 0; i < n; i++)
        {
            GameObject go = Host.Obj(prefix + i, parent);
            if (typeof(T) != typeof(Transform)) go.AddComponent(typeof(T));
            set?.Invoke(go);
            all[i] = go.GetComponent<T>();
        }
        return all;
    }

    static RectTransform UI(string name, GameObject parent)
    {
        var go = new GameObject(name, typeof(RectTransform));
        go.transform.SetParent(parent.transform);
        return (RectTransform)go.transform;
    }

    /// <summary>The market: truck, two doors (ground and upstairs), the salad stand with the word-order window,
    /// the lover with the word soup (7 rows of 11 letters named "RR-CC"), the guard White and White02.</summary>
    public static void Build03()
    {
        GameObject p = Player<C43_Quanerio, C43_QuanerioAnimations>(-20);
        GameObject ic = Host.Obj("Icons", p);
        Host.Add<C43_Icons>(ic, i => { i.Icon_Points = Icon("Icon_Points", ic); i.Icon_DontKnow = Icon("Icon_DontKnow", ic); i.Icon_Truck = Icon("Icon_Truck", ic); i.Icon_Exit = Icon("Icon_Exit", ic); });
        GameObject start = Trig("Start", -20);
        Host.Add<C43_Start>(start, s => { s.IconSalad = Host.Obj("IconSalad", start); s.IconLover = Host.Obj("IconLover", start); s.IconTruck = Host.Obj("IconTruck", start); });
        GameObject truck = Trig("Camion", -15);
        Host.Add<C43_Truck>(truck, t => t.TruckON = Host.Obj("TruckON", truck));
        GameObject d1 = Trig("Door01", -10), d2 = Trig("Door02", -10);
        d2.transform.localPosition = new Vector3(-10, 5, 0);
        foreach (GameObject d in new[] { d1, d2 })
        {
            Host.Obj("Sprite", d);
            Host.Obj("DoorON", d, false);
            Host.Add<C43_Elevator>(d, e => e.DoorDestiny = d == d1 ? d2 : d1);
        }

        GameObject wo = Host.Obj("WindowOrder", null, false);
        Host.Add<C43_WindowOrder>(wo, w =>
        {
            w.Word1Letters = Many<TextMeshProUGUI>("A", 7, wo);
            w.Word2Letters = Many<TextMeshProUGUI>("B", 7, wo);
            w.Word3Letters = Many<TextMeshProUGUI>("C", 7, wo);
            w.WordButtons = Many<Button>("Key", 7, wo, b => { Host.Add<Image>(b); Host.Text("Text", b); });
            w.ButtonImages = Host.Sprites("Order", 4);
            w.Fruits = Many<Image>("Fruit", 3, wo, f => Host.Obj("Shadow", f));
            w.Checks = Many<Image>("Check", 3, wo);
            w.TextCounter = Host.Text("TextCounter", wo);
            w.ButtonReset = Host.Obj("ButtonReset", wo);
            w.ButtonExit = Host.Obj("ButtonExit", wo);
            w.Lips00 = Host.Obj("Lips00", wo); w.Lips01 = Host.Obj("Lips01", wo); w.Lips02 = Host.Obj("Lips02", wo);
        });
        GameObject salad = Character("Salad", -12);
        salad.transform.localPosition = new Vector3(-12, 4, 0);
        Host.Add<C43_Salad>(salad, s => { s.IconON = Host.Obj("IconON", salad); s.WindowOrder = wo; });

        GameObject ws = Host.Obj("WindowSoup", null, false);
        Host.Add<C43_WindowSoup>(ws, w =>
        {
            w.MainCamera = Camera.main;
            w.Selector = UI("Selector", ws);
            w.Rows = Host.Obj("Rows", ws).transform;
            for (int r = 0; r < 7; r++)
            {
                GameObject row = Host.Obj("Row" + r, w.Rows.gameObject);
                for (int c = 0; c < 11; c++) Host.Text((r + 1).ToString("00") + "-" + (c + 1).ToString("00"), row);
            }
            w.WordsBack = Host.Obj("WordsBack", ws).transform;
            Many<Transform>("Word", 5, w.WordsBack.gameObject);
            w.Fruits = Many<Transform>("Fruit", 5, ws, f => { Host.Make<Image>("Image", f); Host.Obj("Shadow", f); });
            w.FruitSelector = UI("FruitSelector", ws);
            w.Lips = Host.Obj("Lips", ws).transform;
            Many<Transform>("Lip", 5, w.Lips.gameObject);
            w.LipsIdea = Host.Obj("LipsIdea", ws).transform;
            w.TextCounter = Host.Text("TextCounter", ws);
        });
        GameObject lover = Character("Lover", -8);
        lover.transform.localPosition = new Vector3(-8, 4, 0);
        Host.Add<C43_Lover>(lover, l => { l.IconON = Host.Obj("IconON", lover); l.WindowSoup = ws; });

        Animator guard = Host.Make<Animator>("Guard");
        GameObject w2 = Trig("White02", -2, null, false);
        Host.Add<C43_White02>(w2, w => { w.IconON = Host.Obj("IconON", w2); Host.Make<Animator>("Sprite", w2); w.GuardAnimator = guard; });
        Host.Make<C43_White>("White", null, w => { w.White02 = w2; w.GuardAnimator = guard; });
    }
}

public class Chapter4Tests : World
{
    GameObject P => GameObject.Find("QUANERIO");
    static GameObject G(string name) => GameObject.Find(name);
    static T C<T>(string name) where T : class => Host.Find<T>(name);
    static bool Has(string item) => InventoryManager.GetItem(item) != null;
    static void Act() => GameScreen.Instance.OnButtonAction();
    static string Scene => SceneManager.GetActiveScene().name;

    /// <summary>Uses an item and lets its removal (a deferred Destroy) take place.</summary>
    static void Use(string item) { InventoryManager.GetItem(item).UseItem(); Engine.Step(); }

    /// <summary>Trigger messages go to both colliders' scripts, as Unity sends them.</summary>
    void Touch(GameObject o, bool enter = true)
    {
        string m = enter ? "OnTriggerEnter2D" : "OnTriggerExit2D";
        Engine.Send(o, m, P.GetComponent<BoxCollider2D>());
        Engine.Send(P, m, o.GetComponent<Collider2D>());
    }

    void Load(SceneType scene)
    {
        Chapter4Scenes.Register();
        Global.LoadScene(scene);
        Engine.Step();
        Engine.Step();
    }

    void Walk(float x)
    {
        float dir = x > P.transform.position.x ? 1 : -1;
        if (dir > 0) GameScreen.Instance.OnButtonRight_Down(); else GameScreen.Instance.OnButtonLeft_Down();
        for (int n = 0; n < 5000 && (x - P.transform.position.x) * dir > 0; n++) Engine.Step();
        GameScreen.Instance.OnButtonUp();
    }

    /// <summary>The fade's black screen and the next frame, where a chosen scene loads.</summary>
    static void Fade() { Host.BlackScreen(); Engine.Step(); }

    #region Chapter04_01

    static C41_WindowBughouse Bughouse => C<C41_Bughouse>("Bughouse").WindowBughouseUI.GetComponent<C41_WindowBughouse>();
    static Transform Plant(int i) => G("Plant" + i).transform;

    void OpenFarm()
    {
        Load(SceneType.Chapter04_01);
        C<C41_WindowHelp>("WindowHelp").OnButtonPressed(0);
    }

    void ChooseBugs(int finish, params int[] bugs)
    {
        Touch(G("Bughouse")); Act();
        Engine.Step();
        foreach (int b in bugs) Bughouse.OnBugButtonPressed(b);
        Bughouse.OnFinishButtonPressed(finish);
        Touch(G("Bughouse"), false);
        Engine.Step();
    }

    void Leave(int plant, string item)
    {
        GameObject spot = Plant(plant).GetChild(2).gameObject;
        Touch(spot); Use(item); Touch(spot, false);
    }

    [Fact]
    public void Farm_PlayedToTheTruck_LoadsThePort()
    {
        Load(SceneType.Chapter04_01);
        Assert.Equal(0, Time.timeScale);
        Assert.False(GameScreen.Instance.Inventory.activeSelf);
        C<C41_WindowHelp>("WindowHelp").OnButtonPressed(0);
        Assert.Equal(1, Time.timeScale);
        Assert.True(GameScreen.Instance.Inventory.activeSelf && G("WindowHelp") == null);
        Assert.True(G("Hands") != null && Plant(0).GetChild(3).GetComponent<Animator>().GetBool("IsScared"));

        for (int i = 0; i < 3; i++) { GameObject crate = G("Crate" + i); Touch(crate); Act(); Touch(crate, false); }
        Assert.True(Has("QUANERIO_BlueEmpty") && Has("QUANERIO_GreenEmpty") && Has("QUANERIO_RedEmpty"));
        Assert.Null(G("Crate0"));
        ChooseBugs(8, 4, 2, 6);
        Assert.True(Has("QUANERIO_ScareBug") && Has("QUANERIO_HappyBug") && Has("QUANERIO_LazyBug"));

        string[] boxes = { "QUANERIO_Blue", "QUANERIO_Green", "QUANERIO_Red" };
        for (int i = 0; i < 3; i++)
        {
            Transform g = Plant(i);
            GameObject farmer = g.GetChild(0).gameObject, box = g.GetChild(1).gameObject;
            var fa = farmer.GetComponentInChildren<C41_FarmerAnimation>();
            Walk(g.position.x - 4);
            Touch(farmer);
            Assert.True(farmer.transform.GetChild(1).gameObject.activeSelf);
            Touch(farmer, false);
            Walk(g.position.x - 0.5f);
            Leave(i, boxes[i] + "Empty");
            Leave(i, Chapter4Scenes.Bugs[i].ToString());
            Assert.False(GameScreen.Instance.UI.activeSelf);
            Engine.Run(2);
            Assert.True(P.transform.position.x >= g.position.x + 3 && P.transform.localScale.x < 0);
            Assert.True(fa.GetComponent<Animator>().GetBool("isPick"));
            fa.OnPickAnimation_End();
            Engine.Run(1);
            fa.OnOKAnimation_End();
            Assert.True(GameScreen.Instance.UI.activeSelf && !MovePlayer.Block && !farmer.GetComponent<BoxCollider2D>().enabled);
            Touch(box); Act(); Touch(box, false);
            Assert.True(Has(boxes[i] + "Full"));
        }

        Walk(-10.5f);
        Touch(G("Truck")); Act();
        Engine.Run(5.1f);
        Assert.True(P.GetComponent<Animator>().GetBool("isUsing"));
        P.GetComponent<C41_QuanerioAnimations>().OnUsedAnimation_End();
        Fade();
        Assert.Equal("Chapter04_02", Scene);
    }

    [Fact]
    public void Bughouse_KeepsThreeBugsAtMost_CancelGivesNone_ReopeningTakesBack()
    {
        OpenFarm();
        Touch(G("Bughouse")); Act();
        Assert.Equal(0, Time.timeScale);
        Assert.False(GameScreen.Instance.ButtonPause.gameObject.activeSelf);
        foreach (int b in new[] { 1, 2, 3, 4, 1, 5 }) Bughouse.OnBugButtonPressed(b);
        Assert.Equal("Bug0", Bughouse.buttons[0].GetComponent<Image>().sprite.name);
        Assert.Equal("Bug0", Bughouse.buttons[3].GetComponent<Image>().sprite.name);
        Assert.Equal("Bug1", Bughouse.buttons[4].GetComponent<Image>().sprite.name);
        Bughouse.OnFinishButtonPressed(9);
        Engine.Step();
        Assert.Equal(1, Time.timeScale);
        Assert.True(GameScreen.Instance.ButtonPause.gameObject.activeSelf && G("WindowBughouse") == null);
        Assert.False(Has("QUANERIO_HappyBug") || Has("QUANERIO_ProudBug") || Has("QUANERIO_ShyBug"));

        ChooseBugs(8, 2, 3, 5);
        Assert.True(Has("QUANERIO_HappyBug") && Has("QUANERIO_ProudBug") && Has("QUANERIO_ShyBug"));
        ChooseBugs(8, 1);
        Assert.True(Has("QUANERIO_AngryBug") && !Has("QUANERIO_HappyBug"));
    }

    [Fact]
    public void Plant_WrongBugOrBoxMakesTheFarmerSayNo()
    {
        OpenFarm();
        Touch(G("Crate0")); Act(); Touch(G("Crate1")); Act();
        ChooseBugs(8, 2, 4);
        Animator farmer = Plant(0).GetComponentInChildren<C41_FarmerAnimation>().GetComponent<Animator>();
        GameObject spot = Plant(0).GetChild(2).gameObject;
        Touch(spot); Act();
        Assert.True(G("Icon_DontKnow") != null);

        Leave(0, "QUANERIO_HappyBug");
        Assert.True(farmer.GetBool("isError"));
        Assert.False(Has("QUANERIO_HappyBug") || Plant(0).GetChild(2).GetChild(1).gameObject.activeSelf);
        farmer.GetComponent<C41_FarmerAnimation>().OnErrorAnimation_End();

        Leave(0, "QUANERIO_ScareBug");
        Assert.True(Plant(0).GetChild(2).GetChild(1).gameObject.activeSelf && !farmer.GetBool("isError"));
        Leave(0, "QUANERIO_GreenEmpty");
        Assert.True(farmer.GetBool("isError") && MovePlayer.Right == false);
        Leave(0, "QUANERIO_BlueEmpty");
        Assert.True(Has("QUANERIO_GreenEmpty") && MovePlayer.Right && !GameScreen.Instance.UI.activeSelf);
    }

    [Fact]
    public void Banner_PausesUntilContinue_TruckWantsThreeFullBoxes()
    {
        OpenFarm();
        Touch(G("Banner")); Act();
        Assert.Equal(0, Time.timeScale);
        C<C41_Banner>("Banner").WindowBanner_OnButtonContinue();
        Assert.Equal(1, Time.timeScale);
        Touch(G("Crate0")); Act();
        Touch(G("Banner")); Use("QUANERIO_BlueEmpty");
        Assert.NotNull(G("Icon_Points"));
        Engine.Run(1.1f);
        Assert.Null(G("Icon_Points"));

        Touch(G("Truck"));
        Assert.True(G("BoxesIcon") != null && G("TruckON") == null);
        Assert.NotEqual("QUANERIO_Truck", GameManager.SelectedObject);
        Act();
        Engine.Run(6);
        Assert.Equal("Chapter04_01", Scene);
    }

    #endregion

    #region Chapter04_02

    void GiveBox()
    {
        Touch(G("Camion")); Act();
        Engine.Step();
        Assert.True(MovePlayer.IsStop);
        P.GetComponent<C42_QuanerioAnimations>().OnUsedAnimation_End();
        Touch(G("Camion"), false);
    }

    void Letters(params int[] workers)
    {
        foreach (int i in workers) { GameObject w = G("Worker" + i); Touch(w); Use("QUANERIO_BlueFull"); Touch(w, false); }
    }

    static bool Crossed(Func<C42_Postman, GameObject> icon) => icon(C<C42_Postman>("Postman")).transform.GetChild(1).gameObject.activeSelf;

    [Fact]
    public void Port_PlayedToThePostman_LoadsTheMarket()
    {
        Load(SceneType.Chapter04_02);
        Touch(G("Start"));
        Assert.NotNull(G("IconPapers"));
        Use("QUANERIO_Book_ABC");
        Assert.True(G("WindowABC") != null && G("IconPapers") == null);
        C<C42_WindowABC>("ABC").OnButtonClose();
        Assert.Null(G("WindowABC"));

        Touch(G("Mission"));
        Assert.NotNull(G("Icon_Mission"));
        GiveBox();
        Assert.True(Has("QUANERIO_BlueFull") && !MovePlayer.IsStop);
        Letters(2, 4, 8);
        Assert.True(Has("QUANERIO_Transport_C") && Has("QUANERIO_Vegetable_B") && Has("QUANERIO_Country_B"));

        Assert.Null(G("Icon_Points"));
        Touch(G("Postman")); Act();
        Assert.True(G("Icon_Points") != null && G("IconON") == null && GameManager.SelectedObject == "");
        Touch(G("Postman"), false);
        Touch(G("Postman"));
        Use("QUANERIO_Country_B");
        Assert.True(G("Postman").transform.GetChild(0).GetComponent<Animator>().GetBool("isOk"));
        Assert.False(GameScreen.Instance.UI.activeSelf);
        Engine.Run(4);
        Assert.False(Has("QUANERIO_BlueFull") || Has("QUANERIO_Transport_C"));
        Assert.True(C<Animator>("ShipMachine").GetBool("isOk"));
        Engine.Run(3);
        Fade();
        Assert.Equal("Chapter04_03", Scene);
    }

    [Fact]
    public void Postman_CrossesWrongLetters_WorkersKeepOneLetterEach()
    {
        Load(SceneType.Chapter04_02);
        GiveBox();
        Touch(G("Camion")); Act();
        Assert.True(!MovePlayer.IsStop && G("TruckON") == null);
        Letters(0, 4, 7);
        GameObject w = G("Worker1");
        Touch(w); Use("QUANERIO_Transport_A");
        Assert.True(G("Icon_Points") != null && Has("QUANERIO_Transport_A"));
        Touch(w); Use("QUANERIO_Book_ABC");
        Assert.Equal("Worker", GameManager.SelectedObject);
        Touch(w, false);

        Touch(G("Postman"));
        Use("QUANERIO_BlueFull");
        Assert.True(Crossed(p => p.Icon_Transport) && !Crossed(p => p.Icon_Vegetable) && Crossed(p => p.Icon_Country));
        Assert.True(G("Postman").transform.GetChild(0).GetComponent<Animator>().GetBool("isError"));
        Touch(G("Postman"), false);

        Letters(2);
        Assert.True(Has("QUANERIO_Transport_C") && !Has("QUANERIO_Transport_A"));
        Touch(G("Postman"));
        Use("QUANERIO_Transport_C");
        Assert.True(!Crossed(p => p.Icon_Transport) && Crossed(p => p.Icon_Country));
        Engine.Run(8);
        Assert.Equal("Chapter04_02", Scene);
    }

    #endregion

    #region Chapter04_03

    static C43_WindowOrder Order => C<C43_Salad>("Salad").WindowOrder.GetComponent<C43_WindowOrder>();
    static C43_WindowSoup Soup => C<C43_Lover>("Lover").WindowSoup.GetComponent<C43_WindowSoup>();

    void OpenMarket()
    {
        UnityEngine.Random.InitState(4);
        Load(SceneType.Chapter04_03);
        Touch(G("Camion")); Act(); Touch(G("Camion"), false);
    }

    static void Spell(string word)
    {
        foreach (char ch in word)
            foreach (Button b in Order.WordButtons)
                if (b.interactable && b.transform.GetChild(0).GetComponent<TextMeshProUGUI>().text == ch.ToString()) { Order.OnButtonLetter(b); break; }
    }

    static GameObject Letter(int row, int col) => Soup.Rows.GetChild(row - 1).GetChild(col - 1).gameObject;

    static void Drag(int r1, int c1, int r2, int c2)
    {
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
        Touch(G("Start"));
        Assert.True(G("IconSalad") != null && G("IconTruck") == null);
        Touch(G("Start"), false);

        Touch(G("Door01")); Act();
        Assert.True(MovePlayer.IsStop);
        Fade();
        Assert.Equal(new Vector3(-10, 4, 0), P.transform.position);
        P.GetComponent<C43_QuanerioAnimations>().OnUsedAnimation_End();
        Touch(G("Door01"), false);
        Touch(G("Door02"));
        Assert.True(string.IsNullOrEmpty(GameManager.SelectedObject) && G("DoorON") == null);

        Touch(G("Salad")); Use("QUANERIO_RedFull");
        foreach (string word in new[] { "LECHUGA", "MANZANA", "PLATANO" }) Spell(word);
        Engine.Step();
        Assert.False(Has("QUANERIO_RedFull"));
        Engine.Run(3);
        Assert.Null(G("WindowOrder"));
        Touch(G("Salad"), false);

        Touch(G("Lover")); Use("QUANERIO_GreenFull");
        Drag(1, 2, 7, 2); Drag(2, 2, 2, 8); Drag(1, 8, 7, 8); Drag(5, 1, 5, 7); Drag(6, 3, 6, 10);
        Engine.Step();
        Assert.True(Soup.WordsBack.GetChild(4).gameObject.activeSelf);
        Assert.False(Has("QUANERIO_GreenFull"));
        Engine.Run(3);
        Assert.Null(G("WindowSoup"));
        Touch(G("Lover"), false);
        Touch(G("Lover"));
        Assert.NotEqual("Lover", GameManager.SelectedObject);

        Engine.Step();
        Assert.True(G("White") == null && G("White02") != null);
        Touch(G("White02")); Act();
        Assert.Equal(4, new SaveManager().CurrentChapter);
        Engine.Run(1.1f);
        Assert.Equal(4, WindowTips.Chapter);
        Fade();
        Assert.Equal("Chapter_End", Scene);
        Engine.Step();
        Assert.Equal(TranslationManager.Get("Tips.Chapter04.Tip01"), C<WindowTips>("GUI").TextTip.text);
        C<WindowTips>("GUI").OnButtonContinue();
        Fade();
        Assert.Equal("Tell_Us", Scene);
        C<WindowTellUs>("GUI").OnButtonContinue();
        Fade();
        Assert.Equal("Credits", Scene);

        Global.LoadScene(SceneType.Chapter04_03);
        Engine.Step(); Engine.Step();
        Assert.True(G("White") != null && G("White02") == null);
    }

    [Fact]
    public void WordOrder_AWrongWordNeedsReset()
    {
        OpenMarket();
        Touch(G("Salad")); Use("QUANERIO_GreenFull");
        Assert.True(G("WindowOrder") == null && G("Icon_Points") != null);
        Touch(G("Salad")); Use("QUANERIO_RedFull");
        Spell("AGUHCEL");
        Assert.True(Order.Checks[0].gameObject.activeSelf && Order.Checks[0].sprite.name == "Order3");
        Assert.True(Array.TrueForAll(Order.WordButtons, b => !b.interactable) && Order.ButtonReset.activeSelf);
        Assert.Equal("1/3", Order.TextCounter.text);
        Order.OnButtonReset();
        Assert.True(Array.TrueForAll(Order.WordButtons, b => b.interactable) && !Order.Checks[0].gameObject.activeSelf);
        Assert.Equal("", Order.Word1Letters[0].text);
        Spell("LECHUGA");
        Assert.Equal("2/3", Order.TextCounter.text);
        Assert.Equal("Order2", Order.Checks[0].sprite.name);
        Assert.True(Has("QUANERIO_RedFull"));
    }

    [Fact]
    public void WordSoup_CountsOnlyTheNextWordDraggedFromItsFirstLetter()
    {
        OpenMarket();
        Touch(G("Lover")); Use("QUANERIO_GreenFull");
        var data = new PointerEventData { pointerCurrentRaycast = new RaycastResult { gameObject = Letter(1, 2), screenPosition = new Vector2(0, 0) } };
        Soup.OnPointerDown(data);
        data.pointerCurrentRaycast = new RaycastResult { screenPosition = new Vector2(3, 4) };
        Engine.Step();
        Assert.True(Soup.Selector.gameObject.activeSelf);
        Soup.OnPointerUp(data);
        Assert.False(Soup.Selector.gameObject.activeSelf);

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
