/*
 * Builds the three chapter 4 scenes in code: Register adds Build01, Build02 and Build03 to the
 * engine under the names Chapter04_01 to Chapter04_03. Each builder creates named GameObjects and
 * fills the public fields of the C41_, C42_ and C43_ components with them. Small helpers share the
 * layout rules: objects are placed by x, triggers carry a BoxCollider2D, and characters and icons
 * get a child named Sprite. Fields are set inside Host.Add callbacks, so cross references such as
 * a plant's box or a door's destination are wired while the scene is built.
 */
using System;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>Chapter 4 (QUANERIO): the farm, the port and the market, built as the C41_/C42_/C43_ scripts look them up.</summary>
public static class Chapter4Scenes
{
    /// <summary>
    /// Order matters: plant group i takes Bugs[i] together with (BoxType)i, so group 0 pairs
    /// BoxType 0 with the scare bug.
    /// </summary>
    public static readonly BugType[] Bugs = { BugType.QUANERIO_ScareBug, BugType.QUANERIO_HappyBug, BugType.QUANERIO_LazyBug };

    public static void Register()
    {
        Host.Register();
        Engine.RegisterScene("Chapter04_01", Build01);
        Engine.RegisterScene("Chapter04_02", Build02);
        Engine.RegisterScene("Chapter04_03", Build03);
    }

    /// <summary>
    /// The position is local, so x is relative to the parent when one is given, and y and z start
    /// at 0. Callers that need height move the object afterwards.
    /// </summary>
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

    /// <summary>
    /// The player gets an Animator plus the scene's two scripts. A LimitLeft trigger is placed 3
    /// units to its left at the scene root, so a player at -53 has its limit at -56.
    /// </summary>
    static GameObject Player<TQ, TA>(float x) where TQ : Component where TA : Component
    {
        GameObject p = Host.Chapter("QUANERIO", x);
        Host.Add<Animator>(p);
        Host.Add<TQ>(p);
        Host.Add<TA>(p);
        Trig("LimitLeft", x - 3);
        return p;
    }

    /// <summary>
    /// Used both for the loose crates and for each plant's hidden box; every box gets 8 "Box"
    /// sprites and an ON and OFF child.
    /// </summary>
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
        // The start trigger shares the player's x of -53.
        GameObject p = Player<C41_Quanerio, C41_QuanerioAnimations>(-53);
        GameObject ic = Host.Obj("Icons", p);
        Host.Add<C41_Icons>(ic, i => { i.Icon_Points = Icon("Icon_Points", ic); i.Icon_DontKnow = Icon("Icon_DontKnow", ic); i.Icon_Exit = Icon("Icon_Exit", ic); });
        GameObject start = Trig("Start", -53);
        Host.Add<C41_Start>(start, s => { s.IconTruck = Host.Obj("IconTruck", start); s.IconBoxes = Host.Obj("IconBoxes", start); });
        Host.Make<C41_WindowHelp>("WindowHelp");
        // Three crates at x -51, -50 and -49, of box types 0, 1 and 2.
        for (int i = 0; i < 3; i++) Box("Crate" + i, (BoxType)i, -51 + i, null, true);

        GameObject win = Host.Obj("WindowBughouse", null, false);
        Host.Add<C41_WindowBughouse>(win, w =>
        {
            w.ButtonSprite = Host.Sprites("Bug", 2);
            // Six buttons, Bug1 to Bug6, each with an Image.
            w.buttons = new Button[6];
            for (int i = 0; i < 6; i++) Host.Add<Image>((w.buttons[i] = Host.Button("Bug" + (i + 1), win)).gameObject);
        });
        GameObject bh = Trig("Bughouse", -47);
        Host.Add<C41_Bughouse>(bh, b => { b.BughouseON = Host.Obj("BughouseON", bh); b.WindowBughouseUI = win; });
        GameObject banner = Trig("Banner", -45);
        Host.Add<C41_Banner>(banner, b => { b.BannerON = Host.Obj("BannerON", banner); b.WindowBannerUI = Host.Obj("WindowBanner", null, false); });

        // Groups sit at x -40, -32 and -24. The farmer is at local -3.5, and the plant and its
        // inactive box are at the group origin; group 1, for example, has its farmer at -35.5 and
        // requires box type 1 with the happy bug.
        for (int i = 0; i < 3; i++)
        {
            GameObject g = Host.Obj("Plant" + i);
            g.transform.position = new Vector3(-40 + 8 * i, 0, 0);
            GameObject farmer = Trig("Farmer", -3.5f, g);
            // The farmer script sits on the Animator's child object, not on the Farmer trigger,
            // and receives the plant component that Host.Add returns.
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
            // The hands carry the same color and bug as the plant they belong to.
            Host.Add<C41_SceneHands>(Host.Make<Animator>("Hands", g).gameObject, h => { h.BoxColor = color; h.BugType = bug; });
        }

        GameObject truck = Trig("Truck", -10);
        Host.Add<C41_Truck>(truck, t => { t.TruckON = Host.Obj("TruckON", truck, false); t.BoxesIcon = Host.Obj("BoxesIcon", truck); t.HandIcon = Host.Obj("HandIcon", truck); });
    }

    /// <summary>
    /// Letter child visible, Cross child inactive.
    /// </summary>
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
        // Plain triggers with no script, matching the mission, tomato and Holland icons.
        Trig("Mission", -52); Trig("Tomato", -30); Trig("Holland", -20);
        GameObject start = Trig("Start", -54);
        Host.Add<C42_Start>(start, s => { s.IconBox = Host.Obj("IconBox", start); s.IconPapers = Host.Obj("IconPapers", start); s.IconExpress = Host.Obj("IconExpress", start); });
        Host.Make<C42_WindowABC>("ABC", null, a => a.Window = Host.Obj("WindowABC", null, false));
        GameObject truck = Trig("Camion", -45);
        Host.Add<C42_Truck>(truck, t => t.TruckON = Host.Obj("TruckON", truck));
        // Workers stand at x -40 to -24, 2 units apart.
        for (int i = 0; i < 9; i++)
        {
            GameObject w = Character("Worker" + i, -40 + 2 * i);
            // Copied so that each callback keeps its own index even if it runs after the loop
            // variable has moved on.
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

    /// <summary>
    /// The RectTransform is created with the object. SetParent keeps the world position.
    /// </summary>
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
        // Both doors stand at x -10, Door02 raised to y 5, and each elevator's destination is the
        // other door.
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
            // Three word rows of 7 letters, plus 7 keys, each key with an Image and a Text child.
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
        // The salad stand and the lover are raised to y 4, at the same height as the upper door.
        salad.transform.localPosition = new Vector3(-12, 4, 0);
        Host.Add<C43_Salad>(salad, s => { s.IconON = Host.Obj("IconON", salad); s.WindowOrder = wo; });

        GameObject ws = Host.Obj("WindowSoup", null, false);
        Host.Add<C43_WindowSoup>(ws, w =>
        {
            w.MainCamera = Camera.main;
            w.Selector = UI("Selector", ws);
            w.Rows = Host.Obj("Rows", ws).transform;
            // 7 rows of 11 texts named with two-digit row and column, so row 0, column 0 is
            // "01-01" and the last is "07-11".
            for (int r = 0; r < 7; r++)
            {
                GameObject row = Host.Obj("Row" + r, w.Rows.gameObject);
                for (int c = 0; c < 11; c++) Host.Text((r + 1).ToString("00") + "-" + (c + 1).ToString("00"), row);
            }
            w.WordsBack = Host.Obj("WordsBack", ws).transform;
            // Word0 to Word4 and Lip0 to Lip4 are only created as children; the returned arrays
            // are not stored.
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

        // One guard Animator shared by White02 and White. White02 starts inactive at x -2, and
        // White holds it as a reference.
        Animator guard = Host.Make<Animator>("Guard");
        GameObject w2 = Trig("White02", -2, null, false);
        Host.Add<C43_White02>(w2, w => { w.IconON = Host.Obj("IconON", w2); Host.Make<Animator>("Sprite", w2); w.GuardAnimator = guard; });
        Host.Make<C43_White>("White", null, w => { w.White02 = w2; w.GuardAnimator = guard; });
    }
}
