/*
 * Builds the three EDU scenes (school, bus and shopping centre) in code for the tests, and offers
 * helpers that stand in for what the engine delivers. Register maps each scene name to its
 * builder. The builders place objects with At and attach scripts with Put. Put runs the given
 * setter first and then gives every still-empty public GameObject field a hidden child of the same
 * name with a sprite inside, so each script finds the objects it reads. The second region sends
 * trigger, click and animation-end messages and steps frames until a condition holds.
 */
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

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
        // x is local to the parent; for example, BioTeacher at 2 inside the teachers' room at 100
        // sits at 102 in the world when the parent is unmoved.
        GameObject go = Host.Obj(name, parent);
        go.transform.localPosition = new Vector3(x, 0, 0);
        Host.Add<BoxCollider2D>(go);
        return go;
    }

    /// <summary>A script whose fields set wires (indexed children first); each GameObject field
    /// left empty gets a hidden child of its name whose child 0 is a sprite (highlights, icons).</summary>
    static T Put<T>(GameObject go, Action<T> set = null) where T : MonoBehaviour
    {
        // Host.Add applies the setter first, so children made there come before the ones added
        // below.
        T c = Host.Add(go, set);
        // Only public instance fields of type GameObject still null after the setter are filled;
        // fields it set are kept.
        foreach (FieldInfo f in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Instance))
            if (f.FieldType == typeof(GameObject) && (GameObject)f.GetValue(c) == null)
                f.SetValue(c, Kid(f.Name, go, false, true));
        return c;
    }

    static T Put<T>(string name, float x, GameObject parent = null, Action<T> set = null) where T : MonoBehaviour => Put(At(name, x, parent), set);

    /// <summary>
    /// With sprite set, the child gets a "Sprite" SpriteRenderer child.
    /// </summary>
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
        // Both rooms start inactive; the hallway is a plain root object with no collider.
        GameObject p = Host.Chapter("EDU");
        GameObject hall = Host.Obj("Hallway"), teachers = At("TeachersRoom", 100), doors = At("DoorsRoom", 200);
        teachers.SetActive(false);
        doors.SetActive(false);
        Anim(p);
        Host.Add<C31_EduAnimations>(p);
        Put<C31_Icons>("Icons", 0, p);

        // Door_Down in the doors room leads back to Downstairs at 25 in the hallway.
        GameObject downstairs = At("Downstairs", 25), down = At("Door_Down", 0, doors);
        C31_Rooms rooms = Host.Make<C31_Rooms>("Rooms", doors, r =>
        {
            // The destinations are Door_2 at 30 and Room2Spot. Of the three pieces of furniture,
            // only Furniture0 starts active.
            r.DoorDestinations = new[] { At("Door_2", 30, doors), At("Room2Spot", 0, doors) };
            r.furniture = Enumerable.Range(0, 3).Select(i => Kid("Furniture" + i, doors, i == 0)).ToList();
        });
        Put<C31_Door>(down, d => { Kid("DoorON", down, false); d.Rooms = rooms; d.DoorDestiny = downstairs; });
        // Door_1 leads to Door_2, and Door_2, wired on that same object, leads back down; each
        // door gets its own inactive DoorON highlight.
        Put<C31_Door>("Door_1", 10, doors, d => { Kid("DoorON", d.gameObject, false); d.Rooms = rooms; d.DoorDestiny = rooms.DoorDestinations[0]; });
        Put<C31_Door>(rooms.DoorDestinations[0], d => { Kid("DoorON", d.gameObject, false); d.Rooms = rooms; d.DoorDestiny = downstairs; });
        // C31_Edu is handed both rooms and Door_Down as its StarisDestination.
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
            // The teacher door moves her to the entry of the teachers' room and gets the room, the
            // hallway and the bio teacher to switch between.
            d.DoorDestiny = entry; d.TeacherRoom = teachers; d.Hallway = hall; d.BioTeacher = bio.gameObject;
        });
        Put<C31_Children>("Children", 20, null, c =>
        {
            // All five children get an Animator; KidsTeacher alone starts inactive.
            foreach (string n in new[] { "KidsTeacher", "Bonnet", "Freak", "GodChild", "LittleBoy" }) Anim(Kid(n, c.gameObject, n != "KidsTeacher"));
            c.CurrentPlayer = p.transform;
        });
        Put<C31_Clara>("Clara", 30, null, c => Anim(Kid("ClaraSprite", c.gameObject)));
        At("HOUSE_WallExt_Right", 40);
    }

    /// <summary>The bus: camera intro, passengers, two windows, the big guy, the stop button and its display.</summary>
    public static void Build02()
    {
        // C32_CameraAnimation gets the player's MovePlayer, the camera's FollowPlayer and a new
        // Animator on the camera.
        GameObject p = Host.Chapter("EDU"), cam = GameObject.Find("Main Camera");
        Anim(p);
        Host.Add<C32_EduAnimations>(p);
        Host.Add<C32_Edu>(p);
        Put<C32_Icons>("Icons", 0, p);
        Host.Add<C32_CameraAnimation>(cam, c => { c.MovePlayer = p.GetComponent<MovePlayer>(); c.FollowPlayer = cam.GetComponent<FollowPlayer>(); c.CameraAnimator = Anim(cam); });

        C32_Display display = Put<C32_Display>("Display", 0, null, d =>
        {
            GameObject lights = Kid("Lights", d.gameObject);
            // Five lights, of which only Light0 starts active; ON, OFF and MallStopGreen are
            // active plain children.
            d.Lights = Enumerable.Range(0, 5).Select(i => Kid("Light" + i, lights, i == 0)).ToArray();
            foreach (string n in new[] { "ON", "OFF", "MallStopGreen" }) Kid(n, d.gameObject);
        });
        C32_Window left = Put<C32_Window>("Window_L", -4), right = Put<C32_Window>("Window_R", 6);
        // Only the left window's SecretItem is passed to Host.Secret.
        Host.Secret(left.SecretItem);
        // ButtonPosition (4, 0) matches ButtonStop at x 4, and the big guy is linked to both
        // windows.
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
        // Three animation holders, Animations01 to Animations03, each with an Animator and
        // C33_EduAnimations.
        for (int i = 1; i <= 3; i++) Host.Add<C33_EduAnimations>(Anim(Kid("Animations0" + i, p)).gameObject);
        Put<C33_Icons>("Icons", 0, p);
        Host.Add<C33_Edu>(p);

        Put<C33_Start>("Start", 0);
        Put<C33_ChimoBayo>("ChimoBayo", 2, null, c => Anim(c.gameObject));
        Put<C33_Wrench>("Wrench", 4);
        Put<C33_NicoRepairing>("NicoRepairing", 6, null, n => n.Nico = Anim(Kid("Nico", n.gameObject)));
        // Both elevators stand at x 8, and the upper one is lifted to y 10.
        GameObject e0 = At("Elevator_0R", 8), e1 = At("Elevator_1R", 8);
        e1.transform.localPosition = new Vector3(8, 10, 0);
        // Each elevator gets an active Door, an inactive DoorON and the other elevator as its
        // destination.
        foreach (var (a, b) in new[] { (e0, e1), (e1, e0) })
            Put<C33_Elevator>(a, e => { Kid("Door", a); Kid("DoorON", a, false); e.DoorDestiny = b; });

        Put<C33_ShoppingCart>("ShoppingCart", 10);
        // One root PlacedBasket is shared by the energy and the guard booth.
        GameObject basket = Kid("PlacedBasket", null);
        Put<C33_RetroEnergy>("Retro_Energy", 12, null, r =>
        {
            r.LightsON = Kid("LightsON", r.gameObject, false);
            foreach (string n in new[] { "Socket", "Activated", "Desactivated" }) Kid(n, r.gameObject);
            r.Basket = basket;
        });
        // The ladder icon is an inactive child of the parking man's animator object.
        Put<C33_GuardBooth>("GuardBooth", 14, null, g => { g.Basket = basket; g.ParkingMan = Anim(Kid("ParkingMan", g.gameObject)); Kid("IconLadder", g.ParkingMan.gameObject, false); });

        // The burger window starts inactive with its Game inside.
        GameObject mc = Kid("WindowMcDonalds", null, false), game = Kid("Game", mc);
        Host.Add<C33_BurgerGame>(game, g =>
        {
            // Five food images, twelve food sprites and twelve piece buttons. Each button carries
            // its Index, an Image, a Label child and three button sprites, and its click reports
            // that button to the game.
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

        // The change window starts inactive and is also the game's Window.
        GameObject cw = Kid("WindowChangeGame", null, false);
        Host.Add<C33_ChangeGame>(cw, g =>
        {
            g.Window = cw;
            // Coin values run from 2 down to 0.01, one button each. A click adds that value to the
            // game and raises that button's own counter.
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
            // Reset and Check are wired to the game's handlers just above; these three texts show
            // the operation, the solution and the coin total.
            g.OperationText = Host.Text("Operation", cw); g.SolutionText = Host.Text("Solution", cw); g.TotalCoinsText = Host.Text("TotalCoins", cw);
        });
        Put<C33_ChangeMachine>("Change_Machine", 20, null, m =>
        {
            // ChangeMachineON and PowerON start hidden and PowerOFF shown.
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
        // The message goes both ways, each object receiving the other's collider, as a Unity
        // trigger would deliver it.
        string m = enter ? "OnTriggerEnter2D" : "OnTriggerExit2D";
        GameObject o = GameObject.Find(name), p = GameObject.Find("EDU");
        Engine.Send(o, m, p.GetComponent<BoxCollider2D>());
        Engine.Send(p, m, o.GetComponent<BoxCollider2D>());
    }

    public static void Act() => GameScreen.Instance.OnButtonAction();
    /// <summary>
    /// Use does not end the use animation; tests call UsedEnd for that.
    /// </summary>
    public static void Use(string item) => InventoryManager.GetItem(item).UseItem();
    public static InventoryItem Item(string item) => InventoryManager.GetItem(item);

    /// <summary>The use clip's end event, on EDU's active animator objects.</summary>
    public static void UsedEnd()
    {
        // Every object under EDU, including EDU itself, gets the message.
        foreach (Transform t in GameObject.Find("EDU").GetComponentsInChildren<Transform>()) Engine.Send(t.gameObject, "OnUsedAnimation_End");
    }

    /// <summary>A click, ignored as in Unity while the button is disabled or not interactable.</summary>
    public static void Click(string name)
    {
        Button b = Host.Find<Button>(name);
        // A disabled or non-interactable button gets no onClick, so tests can click freely and
        // check that nothing happened.
        if (b.enabled && b.interactable) b.onClick.Invoke();
    }

    public static bool Until(Func<bool> done, float seconds)
    {
        // Each step counts 0.02 s, so a 1 s wait runs at most 50 frames. It stops early once done
        // is true and returns the final check, so false means time ran out.
        for (float t = 0; t < seconds && !done(); t += .02f) Engine.Step();
        return done();
    }

    /// <summary>Active in the scene (names used here are unique among active objects).</summary>
    public static bool On(string name) => GameObject.Find(name) != null;

    #endregion
}
