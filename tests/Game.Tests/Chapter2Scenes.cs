/*
 * Builds the three SOFIA scenes in code so the tests can load them by name. Register maps each
 * scene name to its builder. Each builder creates the player through Host.Chapter, places props at
 * x positions (and y for other floors) and attaches the chapter's scripts. Wire is the common
 * step: it creates named inactive children and points the script's public fields of the same names
 * at them. Icons then adds the sprite child that each icon object needs. Objects that point at
 * each other, such as paired stairs, doors and elevators, are all created first and linked
 * afterwards.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>Chapter 2 (SOFIA): the house, the street with the dog, the supermarket.</summary>
public static class Chapter2Scenes
{
    /// <summary>
    /// Must run before the scene is loaded; the tests call it after Host.Register and before
    /// Global.LoadScene, so each of these names resolves to its builder.
    /// </summary>
    public static void Register()
    {
        Engine.RegisterScene("Chapter02_01", Build01);
        Engine.RegisterScene("Chapter02_02", Build02);
        Engine.RegisterScene("Chapter02_03", Build03);
    }

    /// <summary>
    /// The floor is given by y, and the floors used here are 0 and 5 in the house and 0, -10 and
    /// -20 in the supermarket.
    /// </summary>
    static GameObject At(string name, float x, float y = 0, GameObject parent = null) => Host.Spot(name, x, y, parent);

    /// <summary>
    /// Children start inactive unless asked otherwise, which is how highlights and "ON" states
    /// begin hidden.
    /// </summary>
    static GameObject Kid(GameObject parent, string name, bool active = false) => Host.Obj(name, parent, active);

    /// <summary>Adds T after new inactive children of the given names, in order; T's public fields of those names point at them.</summary>
    static T Wire<T>(GameObject go, params string[] kids) where T : Component =>
        Host.Add<T>(go, c => { foreach (string k in kids) { GameObject kid = Kid(go, k); typeof(T).GetField(k)?.SetValue(c, kid); } });

    /// <summary>The icons over the player: each icon's child 0 holds the sprite.</summary>
    static void Icons(Component icons)
    {
        // Only direct children of the icons object are visited. Each icon is otherwise empty when
        // this runs, so its Sprite becomes its only child.
        foreach (Transform t in icons.transform) Host.Make<SpriteRenderer>("Sprite", t.gameObject);
    }

    /// <summary>
    /// Makes an animation holder under the player, with its Animator and the chapter's animation
    /// script; the street and the supermarket each make two of these.
    /// </summary>
    static GameObject Anim<T>(GameObject player, string name, bool active = true) where T : Component
    {
        GameObject a = Host.Obj(name, player, active);
        Host.Add<Animator>(a);
        Host.Add<T>(a);
        return a;
    }

    /// <summary>The house: downstairs (y 0) and upstairs (y 5), front door and exit on the right.</summary>
    public static void Build01()
    {
        // The ground floor runs from Start at 0 to Exit at 18, with the blue and yellow keys at 5
        // and 6 ahead of the yellow door at 8. Upstairs at y 5 holds StairsUp at 30, the green key
        // at 32, its door at 34 and the card at 36.
        GameObject p = Host.Chapter("SOFIA");
        Host.Add<C21_Sofia>(p);
        Anim<C21_SofiaAnimations>(p, "Animations");
        Icons(Wire<C21_Icons>(Host.Obj("Icons", p), "Icon_Start", "Icon_Points", "Icon_DontKnow", "Icon_Exit"));
        GameObject cam = GameObject.Find("Main Camera");
        // Mask_Temp is made at the root and Mask under the player; the intro test expects
        // Mask_Temp gone and Mask present once OnAnimationEnd has run.
        Host.Add<C21_CameraAnimation>(cam, c =>
        {
            c.MovePlayer = p.GetComponent<MovePlayer>();
            c.FollowPlayer = cam.GetComponent<FollowPlayer>();
            c.CameraAnimator = Host.Add<Animator>(cam);
            c.Mask_Temp = Host.Obj("Mask_Temp");
            c.Mask_Sofia = Host.Obj("Mask", p);
        });
        // The three Start children are the icons the intro test reads: card and mobile shown while
        // missing, exit shown once both are carried.
        Wire<C21_Start>(At("Start", 0), "IconCard", "IconMobile", "IconExit");
        Wire<C21_HouseTV>(At("HouseTV", 2), "HouseTVON", "Noise", "Waves");
        Wire<C21_OldPhone>(At("HousePhone", 4), "PhoneON", "PhoneOFF", "PhoneOUT", "Waves");
        // Every key gets the same child name, so the Type set on the returned script is what tells
        // them apart; the key doors below work the same way.
        Wire<C21_Key>(At("KeyBlue", 5), "KeyON").Type = C21_DoorKey.Blue;
        Wire<C21_Key>(At("KeyYellow", 6), "KeyON").Type = C21_DoorKey.Yellow;
        Wire<C21_Key>(At("KeyGreen", 32, 5), "KeyON").Type = C21_DoorKey.Green;
        // Key doors: child 0 highlight, 1 closed, 2 open.
        foreach (var (name, x, y, color) in new[] { ("Door_Yellow", 8f, 0f, C21_DoorColor.Yellow), ("Door_Green", 34f, 5f, C21_DoorColor.Green), ("Door_Blue", 16f, 0f, C21_DoorColor.Green) })
            Wire<C21_KeyDoor>(At(name, x, y), "ON", "OFF", "Open").Type = color;
        // MobileSong is a child of its own next to the highlight.
        Wire<C21_Mobile>(At("Mobile", 10), "MobileON", "MobileSong");
        Wire<C21_Card>(At("Card", 36, 5), "CardON");
        // Both stairs exist before either is wired, because each one's DoorDestiny is the other.
        GameObject down = At("Stairs", 12), up = At("StairsUp", 30, 5);
        Wire<C21_Door>(down, "ON").DoorDestiny = up;
        Wire<C21_Door>(up, "ON").DoorDestiny = down;
        Host.Add<C21_Exit>(At("Exit", 18));
    }

    /// <summary>The street: the vet, four crossings with their lights and buttons, the tree at the end.</summary>
    public static void Build02()
    {
        // Each crossing reads the player through CurrentPlayer, set in the loop below.
        GameObject p = Host.Chapter("SOFIA");
        // Animations01 starts active and Animations02 inactive. The dog and its bubble live under
        // Animations02, so they show only once the scene switches to it; the street test checks
        // this after the vet.
        GameObject a1 = Anim<C22_SofiaAnimations>(p, "Animations01"), a2 = Anim<C22_SofiaAnimations>(p, "Animations02", false);
        // The dog walks with her: child 0 is the bubble, its children 0 and 1 the up and down icons.
        GameObject bubble = Kid(Host.Make<C22_Dog>("Dog", a2).gameObject, "Message");
        // Up and Down start inactive; the quiz helper reads which one is active to decide between
        // button 1 and button 2.
        Kid(bubble, "Up");
        Kid(bubble, "Down");
        Host.Add<C22_Sofia>(p, s => { s.SofiaAnimations01 = a1; s.SofiaAnimations02 = a2; s.Mask = Host.Obj("Mask", p).transform; });
        Icons(Wire<C22_Icons>(Host.Obj("Icons", p), "Icon_White", "Icon_Cross", "Icon_Points", "Icon_DontKnow"));
        Wire<C22_Start>(At("Start", 0), "IconWhite", "IconCross");
        Wire<C22_VetDoor>(At("VetDoor", 2), "DoorON");
        // The people generator is a child of the camera.
        Host.Make<C22_PeopleGenerator>("PeopleGenerator", GameObject.Find("Main Camera"));
        GameObject w = Host.Obj("WindowGame");
        // The window holds only the two answer buttons that the quiz presses.
        Host.Add<C22_WindowGame>(w, g => { g.ButtonUp = Host.Button("ButtonUp", w); g.ButtonDown = Host.Button("ButtonDown", w); });
        // For crossing i, min and max bound the road and red is the red-light time in seconds. The
        // road starts 5 before min, so crossing 1 runs from 5 to 17, its left sidewalk is at 4.5,
        // its right sidewalk at 17.5 and its button at 4.
        float[] min = { 10, 40, 71, 107 }, max = { 17, 47, 78, 112 }, red = { 6, 7, 11.5f, 13.5f };
        for (int i = 0; i < 4; i++)
        {
            GameObject tl = Host.Obj("TrafficLights0" + (i + 1));
            var t = Wire<C22_TrafficLights>(tl, "Light01_Green", "Light01_Red", "Light02_Green", "Light02_Red", "Car01", "Car02", "Car03", "Waves");
            t.CurrentPlayer = p.transform;
            t.Acustic = Host.Make<AudioSource>("Acustic", tl);
            t.Claxon = Host.Make<AudioSource>("Claxon", tl);
            // Both audio sources start disabled.
            t.Acustic.enabled = t.Claxon.enabled = false;
            t.RedLightTime = red[i];
            t.MinXRoad = min[i] - 5;
            t.MaxXRoad = max[i];
            GameObject walks = Host.Obj("Walks", tl);
            At("SideWalkL", min[i] - 5.5f, 0, walks);
            At("SideWalkR", max[i] + .5f, 0, walks);
            // Index runs from 1 to 4, matching the names TLButton01 to TLButton04; each button
            // sits one unit left of its road.
            Wire<C22_TLButton>(At("TLButton0" + (i + 1), min[i] - 6, 0, Host.Obj("Buttons", tl)), "ButtonON").Index = i + 1;
        }
        // The tree at 120 lies past the last road end at 112.
        At("Tree", 120);
        // Four prefabs are registered, under BadPeople01 to BadPeople04, each a People object with
        // an Animator, a MeshRenderer and C22_People. The quiz test finds a spawned one by the
        // name "People(Clone)".
        for (int n = 1; n <= 4; n++)
        {
            GameObject person = Host.Obj("People");
            Host.Add<Animator>(person);
            Host.Add<MeshRenderer>(person);
            Host.Add<C22_People>(person);
            Engine.RegisterPrefab("Prefabs/BadPeople0" + n, person);
        }
    }

    /// <summary>The supermarket: street (y 0), ground floor (y -10), food floor (y -20), shop game window.</summary>
    public static void Build03()
    {
        // Here Animations01 starts inactive and Animations02 active, the reverse of the street.
        GameObject p = Host.Chapter("SOFIA");
        GameObject a1 = Anim<C23_SofiaAnimations>(p, "Animations01", false), a2 = Anim<C23_SofiaAnimations>(p, "Animations02");
        Host.Add<C23_Sofia>(p, s => { s.SofiaAnimations01 = a1; s.SofiaAnimations02 = a2; s.Mask = Host.Obj("Mask", p).transform; });
        Icons(Wire<C23_Icons>(Host.Obj("Icons", p), "Icon_Start", "Icon_Points", "Icon_DontKnow", "Icon_Exit", "Icon_Basket", "Icon_White"));
        // EndLevel at -6 and End at -3 lie behind Start at 0, so the chapter ends by walking back
        // left.
        Host.Add<C23_EndLevel>(At("EndLevel", -6));
        Host.Add<C23_End>(At("End", -3));
        Wire<C23_Start>(At("Start", 0), "IconStart");
        GameObject stop = At("Bus_Stop_Signal", 3);
        Kid(stop, "SignalON");
        // WhiteWaiting is a root object; the tests read its presence after the bus stop and its
        // absence after a correct checkout.
        Host.Add<C23_BusStop>(stop, b => b.WhiteWaiting = Host.Obj("WhiteWaiting"));
        Wire<C23_Bacony>(At("Balcony", 6), "BaconyON");
        GameObject clara = At("Clara", 9);
        Wire<C23_Clara>(clara, "IconPig");
        // Clara's Body is the one active child and carries the Animator whose isHappy flag the
        // supermarket test reads.
        Host.Add<Animator>(Kid(clara, "Body", true));
        Wire<C23_Edu>(At("Basket", 10), "BasketON", "BasketOFF");
        GameObject guard = At("Guard", 13);
        Host.Add<Animator>(guard);
        Wire<C23_Guard>(guard, "IconNoDog");
        // The shop doors link the street at x 15 with the ground floor at x 30, y -10. Their
        // DoorDestiny takes a Transform, while the elevators take the GameObject.
        GameObject outside = At("Super_Door", 15), inside = At("Super_Door_Exit", 30, -10);
        Wire<C23_SuperDoor>(outside, "DoorON", "DoorOFF").DoorDestiny = inside.transform;
        Wire<C23_SuperDoor>(inside, "DoorON", "DoorOFF").DoorDestiny = outside.transform;
        // GuardBlock at 17 sits just past the door at 15.
        Host.Add<C23_GuardBlock>(At("GuardBlock", 17));
        GameObject cash = At("CashRegister", 33, -10);
        Wire<C23_CashRegister>(cash, "CashON", "ScreenOK", "ScreenError").JuanAnimator = Host.Make<Animator>("Juan", cash);
        // Elevators: child 1 is the highlight.
        GameObject e1 = At("Elevator01", 36, -10), e2 = At("Elevator02", 36, -20);
        // Elevator01 on the ground floor and Elevator02 on the food floor share x 36 and point at
        // each other.
        Wire<C23_Elevator>(e1, "Frame", "ON").DoorDestiny = e2;
        Wire<C23_Elevator>(e2, "Frame", "ON").DoorDestiny = e1;

        // WindowShop starts inactive with ShopGame inside it; Food's ShopGame field gets the
        // window, not the game object.
        GameObject shop = Host.Obj("WindowShop", null, false), game = Host.Obj("ShopGame", shop);
        Wire<C23_SuperFood>(At("Food", 40, -20), "FoodON").ShopGame = shop;
        // The same five sprites are shared by every item. The tests treat SpriteList[0] as the
        // food asked for, and compare button images against SpriteList[3] and SpriteList[4].
        Sprite[] sprites = Host.Sprites("Food", 5);
        C23_ShopGame_Food Row(string name)
        {
            // Each row has three items. Each item gets its position 0 to 2 as Index, a button
            // Image on itself and an inactive Image child for the food.
            GameObject row = Host.Obj(name, game);
            var items = new C23_ShopGame_Item[3];
            for (int k = 0; k < 3; k++)
            {
                GameObject it = Host.Obj("Item" + k, row);
                items[k] = Host.Add<C23_ShopGame_Item>(it, i => { i.SpriteList = sprites; i.Index = k; i.ButtonImage = Host.Add<Image>(it); i.ItemImage = Host.Make<Image>("Image", it, null, false); });
            }
            // SelectedItemIndex -1 marks a row with nothing picked yet.
            return Host.Add<C23_ShopGame_Food>(row, f => { f.ItemArray = items; f.SelectedItemIndex = -1; });
        }
        // The Fish, Meat and Bread rows and the OK button are all created inside the setter.
        Host.Add<C23_ShopGame>(game, g => { g.Fish = Row("Fish"); g.Meat = Row("Meat"); g.Bread = Row("Bread"); g.ButtonOK = Host.Button("ButtonOK", game); });
    }
}
