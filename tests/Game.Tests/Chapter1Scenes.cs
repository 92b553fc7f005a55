/*
 * Builds the three chapter-1 test scenes. Register hands Build01 to Build03 to the engine under
 * their scene names. Each builder creates NICO through Host.Chapter and then lays the hotspots out
 * along x between a LimitLeft and a LimitRight spot. The helpers stack on one another: Spot places
 * a named object, Hot adds an ON child and any extra children before Script, Script runs the
 * caller's wiring and then fills the still-empty GameObject fields by reflection, and With adds an
 * Animator before doing the same. Creation order matters, because several scripts reach children
 * by index.
 */
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// The host's part for chapter 1 (NICO): the objects of Chapter01_01..03, named, nested and wired
/// as the C11_/C12_/C13_ scripts look them up.
/// </summary>
public static class Chapter1Scenes
{
    public static void Register()
    {
        // Host.Register runs before any scene is registered. The tests call Register before every
        // load, so the same three names are registered each time.
        Host.Register();
        Engine.RegisterScene("Chapter01_01", Build01);
        Engine.RegisterScene("Chapter01_02", Build02);
        Engine.RegisterScene("Chapter01_03", Build03);
    }

    /// <summary>
    /// With y and parent left out, a spot sits at height 0 and has no parent, which is how most
    /// hotspots are placed.
    /// </summary>
    static GameObject Spot(string name, float x, float y = 0, GameObject parent = null) => Host.Spot(name, x, y, parent);

    /// <summary>
    /// Adds T; set wires what the scene gives it, then each public GameObject field left empty gets
    /// an inactive child of the field's name (highlights, icons, windows), after the given children.
    /// </summary>
    static T Script<T>(GameObject go, Action<T> set = null) where T : Component => Host.Add<T>(go, t =>
    {
        // set runs before the reflection pass, so any field it assigns is kept and only fields
        // still null get a placeholder child. In the other order, the pass would create
        // placeholders that set then overwrites, leaving stray children.
        set?.Invoke(t);
        // Only public instance fields typed exactly GameObject are filled. Arrays, Transforms and
        // component fields stay as set left them.
        foreach (FieldInfo f in typeof(T).GetFields(BindingFlags.Instance | BindingFlags.Public))
            if (f.FieldType == typeof(GameObject) && f.GetValue(t) == null) f.SetValue(t, Host.Obj(f.Name, go, false));
    });

    /// <summary>
    /// The Animator is added to go before Script adds T and runs set, so it already exists when the
    /// script is wired.
    /// </summary>
    static T With<T>(GameObject go, Action<T> set = null) where T : Component { Host.Add<Animator>(go); return Script(go, set); }

    /// <summary>The icon holder above the player; its fields Icon_X get icons whose child 0 is a SpriteRenderer.</summary>
    static GameObject[] Icons<T>(GameObject player, params string[] names) where T : Component
    {
        GameObject holder = Host.Obj("Icons", player);
        // Select keeps order, so icons[i] is the icon for names[i]. For example, "Start" gives an
        // inactive Icon_Start whose first child is the SpriteRenderer named Sprite.
        GameObject[] icons = names.Select(n => { GameObject i = Host.Obj("Icon_" + n, holder, false); Host.Make<SpriteRenderer>("Sprite", i); return i; }).ToArray();
        // Each name needs a public field called Icon_ plus that name on T. Without one, GetField
        // returns null and SetValue throws.
        Host.Add<T>(holder, t => { for (int i = 0; i < names.Length; i++) typeof(T).GetField("Icon_" + names[i]).SetValue(t, icons[i]); });
        return icons;
    }

    /// <summary>
    /// Each sound gets its own clip named after the sound, so every AudioSource made here carries a
    /// distinct clip.
    /// </summary>
    static AudioSource Sound(string name, GameObject parent) => Host.Make<AudioSource>(name, parent, a => a.clip = new AudioClip { name = name });

    /// <summary>The street: traffic lights, kiosk, gardener and sprinklers, table and stairs.</summary>
    public static void Build01()
    {
        GameObject nico = Host.Chapter("NICO");
        Host.Add<C11_Nico>(nico);
        With<C11_NicoAnimations>(Host.Obj("NicoAnimations", nico));
        // The returned array keeps the order of the names, so icons[3] is Icon_DangerCar, which
        // TrafficLights receives below.
        GameObject[] icons = Icons<C11_Icons>(nico, "Start", "Points", "DontKnow", "DangerCar", "RampPark");
        Spot("LimitLeft", -39);
        Script<C11_Start>(Spot("Start", -37));
        Script<C11_Tutorial>(Host.Obj("Tutorial"), t =>
        {
            t.CurrentPlayer = nico.transform;
            // The six steps Step0 to Step5 are set here as an array, which the reflection pass
            // does not touch. The tests check Step0 at the start and Step5 at the end.
            t.Steps = Enumerable.Range(0, 6).Select(i => Host.Obj("Step" + i, t.gameObject)).ToArray();
        });
        Script<C11_TLButtonLeft>(Spot("TL_ButtonLeft", -25));
        Script<C11_Sidewalk>(Spot("SideWalkL", -24));
        Script<C11_TrafficLights>(Host.Obj("TrafficLights"), t =>
        {
            t.CurrentPlayer = nico.transform;
            t.IconDangerCar = icons[3];
            t.Acustic = Sound("Acustic", t.gameObject);
            t.Claxon = Sound("Claxon", t.gameObject);
            // Both sounds start with their AudioSource disabled.
            t.Acustic.enabled = t.Claxon.enabled = false;
            // Each car is created inactive under TrafficLights, and Car wires it before the
            // reflection pass. The field stores the car's GameObject, not its component.
            t.Car01 = Script<C11_TrafficCar>(Host.Obj("Car01", t.gameObject, false), Car).gameObject;
            t.Car02 = Script<C11_TrafficCar>(Host.Obj("Car02", t.gameObject, false), Car).gameObject;
        });
        // The road lies between SideWalkL at -24 and SideWalkR at -9, with a light button just
        // outside each kerb.
        Script<C11_Sidewalk>(Spot("SideWalkR", -9));
        Script<C11_TLButtonRight>(Spot("TL_ButtonRight", -8));
        With<C11_Kioskerman>(Spot("Kioskerman", -4));
        Script<C11_NewsPaper>(Spot("Newspaper", -3));
        Script<C11_Banner>(Spot("Banner", 3));
        With<C11_Gardener>(Spot("Gardener", 15));
        GameObject water = Spot("WaterMachine", 20);
        // The Motor source sits on the machine itself, and the tests read its isPlaying. The
        // Sprinkle sound below is on a child object.
        Host.Add<AudioSource>(water, a => a.clip = new AudioClip { name = "Motor" });
        Script<C11_WaterMachine>(water, w =>
        {
            // The machine's own Animator goes on the same object as the script, while the
            // sprinkler and puddle animators each sit on a child.
            w.animator = Host.Add<Animator>(water);
            w.WaterAnimatorList = new[] { Host.Make<Animator>("Sprinkler", water) };
            w.PuddleAnimatorList = new[] { Host.Make<Animator>("PuddleWater", water) };
            w.SprinklerBrokenWater = Host.Obj("SprinklerBrokenWater", water);
            w.SprinklerBrokenPuddle = Host.Obj("SprinklerBrokenPuddle", water);
            w.Sprinkle = Sound("Sprinkle", water);
        });
        Script<C11_Puddle>(Spot("Puddle", 25));
        Script<C11_RampPark>(Spot("RampPark", 30));
        Script<C11_TableRamp>(Spot("Table", 35));
        Script<C11_Stairs>(Spot("Stairs", 45));
        Spot("LimitRight", 55);
    }

    static void Car(C11_TrafficCar car)
    {
        // Car serves as the set action for both cars, so each car gets its own sound, its own
        // Sprite child and its own call to Host.Sprites with a count of 3.
        car.CarSound = Sound("CarSound", car.gameObject);
        car.Renderer = Host.Make<SpriteRenderer>("Sprite", car.gameObject);
        car.Sprites = Host.Sprites("Car", 3);
    }

    /// <summary>The hot-dog stand, the phone booth with Juan and his car, the dog and Nico's car.</summary>
    public static void Build02()
    {
        GameObject nico = Host.Chapter("NICO");
        Host.Add<C12_Nico>(nico);
        With<C12_NicoAnimations>(Host.Obj("NicoAnimations", nico));
        // The returned icons are not needed here, because no C12 script is handed one directly.
        Icons<C12_Icons>(nico, "Points", "DontKnow", "HotDog", "Burguer", "Lettuce", "CarNotAvailable", "CallTow", "LowBattery");
        Spot("LimitLeft", -55);
        // The stand wakes first: it shows Points for an item used with nothing selected, so it must
        // hear each use before the other hotspots clear the selection.
        Script<C12_HotDogCar>(Spot("HotDogCar", -45), h => h.WindowHotDogsUI = Host.Make<C12_HotDogsWindow>("WindowHotDogs", null, null, false).gameObject);
        // Start is created after the stand even though it lies further left. The tests expect NICO
        // at -53 after the load.
        Script<C12_Start>(Spot("Start", -53));
        Script<C12_ToolBox>(Spot("ToolBox", -30), t => t.BarOFF = Host.Obj("BarOFF", t.gameObject));
        GameObject juanCar = Spot("JuanCar", -2);
        Script<C12_JuanCar>(juanCar);
        // The Car Animator is added after C12_JuanCar, as a child rather than on the JuanCar
        // object.
        Host.Make<Animator>("Car", juanCar);
        GameObject juan = Host.Obj("Juan");
        // Juan is a separate root object at the booth's x of -9. The booth's animator and
        // rigidBody2D fields point at components on Juan, not on the booth.
        juan.transform.position = new Vector3(-9, 0, 0);
        Script<C12_PhoneBooth>(Spot("PhoneBooth", -9), p =>
        {
            p.Juan = juan;
            p.JuanCar = juanCar;
            p.animator = Host.Add<Animator>(juan);
            p.rigidBody2D = Host.Add<Rigidbody2D>(juan);
        });
        Script<C12_DogDish>(Spot("DogDish", 11));
        GameObject beck = Spot("Beck", 14);
        Host.Obj("Kennel", beck);
        // Beck has no Animator of its own; its Animator is on the Dog child, created after Kennel.
        Host.Make<Animator>("Dog", beck);
        Script<C12_Beck>(beck, b => b.CurrentPlayer = nico.transform);
        Script<C12_NicoCar>(Spot("NicoCar", 20));
        Spot("LimitRight", 25);
    }

    /// <summary>
    /// The mall: camera intro, cash machine, chair shop, the DIY shop behind its doors (toolbox up
    /// high, cash register), the guard, the engine, the ribbon on the elevator and the Minijobs door.
    /// </summary>
    public static void Build03()
    {
        // NICO is created at -28, the same x as the Start spot below.
        GameObject nico = Host.Chapter("NICO", -28);
        GameObject cam = GameObject.Find("Main Camera");
        // MovePlayer and FollowPlayer are fetched with GetComponent rather than added, so NICO and
        // the camera must already carry them. The camera's Animator is added inside set.
        Host.Add<C13_CameraAnimation>(cam, c =>
        {
            c.MovePlayer = nico.GetComponent<MovePlayer>();
            c.FollowPlayer = cam.GetComponent<FollowPlayer>();
            c.CameraAnimator = Host.Add<Animator>(cam);
        });
        // Normal is the active rig. CoolChair and Repair start inactive, and C13_Nico is added
        // only after these three objects exist, so its set can store them.
        GameObject normal = Host.Obj("Normal", nico), chair = Host.Obj("CoolChair", nico, false), repair = Host.Obj("Repair", nico, false);
        With<C13_NicoAnimations>(normal);
        With<C13_NicoAnimations02>(chair);
        Host.Add<Animator>(repair);
        Host.Add<C13_Nico>(nico, n => { n.Normal = normal; n.CoolChair = chair; });
        Icons<C13_Icons>(nico, "Start", "Points", "DontKnow", "Hand", "Engine", "Tools", "Kilograms", "Ladder", "Money");
        Spot("LimitLeft", -30);
        Script<C13_Start>(Spot("Start", -28));
        Hot<C13_CashMachine>("CashMachine", -20);
        With<C13_Guard>(Spot("Guard", -15));
        Hot<C13_ChairShop>("ChairShop", -5, c => c.ChairSprite = Host.Obj("ChairSprite", c.gameObject));
        // The two doors at 0 and 100 each point at the other as their destination.
        C13_BricoDoor door = Hot<C13_BricoDoor>("BricoDoorOut", 0), inner = Hot<C13_BricoDoor>("BricoDoorIn", 100);
        door.DoorDestiny = inner.gameObject;
        inner.DoorDestiny = door.gameObject;
        // The child order BoxON, BoxOFF, BoxTable matters, because the register below takes
        // GetChild(2) as BoxTable.
        GameObject box = Spot("Toolbox", 104, 3);
        Host.Obj("BoxON", box);
        Host.Obj("BoxOFF", box);
        Host.Obj("BoxTable", box);
        Host.Add<C13_ToolBox>(box);
        // Hot creates ON first, so the register's children are ON, Till, ScreenOk and ScreenError,
        // in that order.
        Hot<C13_BricoCashRegister>("BricoCashRegister", 110, c => c.ToolBoxOnTable = box.transform.GetChild(2).gameObject, "Till", "ScreenOk", "ScreenError");
        C13_Elevator down = Hot<C13_Elevator>("Elevator", 5, null, "DoorON"), up = Hot<C13_Elevator>("ElevatorUp", 5, null, "DoorON");
        // Both elevators are built at x 5. The upper one is then lifted to y 10, and each names
        // the other as its destination.
        up.transform.position = new Vector3(5, 10, 0);
        down.DoorDestiny = up.gameObject;
        up.DoorDestiny = down.gameObject;
        GameObject clara = Host.Obj("Edu_Clara");
        clara.transform.position = new Vector3(12, 0, 0);
        Script<C13_ElevatorRibbon>(Spot("Ribbon", 7), r =>
        {
            r.Edu_Clara = clara;
            r.Edu_ClaraAnimator = Host.Add<Animator>(clara);
            // Normal and Repair serve as the first and third animation rigs. NicoAnimator is the
            // Animator added to Repair above, and the collider is fetched from the lower elevator.
            r.NicoAnimations01 = normal;
            r.NicoAnimations03 = repair;
            r.NicoAnimator = repair.GetComponent<Animator>();
            r.Elevator_Collider = down.GetComponent<BoxCollider2D>();
        });
        Hot<C13_Engine>("Engine", 22, null, "EngineOFF", "Wrench");
        // The Minijobs door is built at x 9 and then moved to y 10, onto the upper floor beside
        // ElevatorUp.
        Hot<C13_MinijobsDoor>("MinijobsDoor", 9, null).transform.position = new Vector3(9, 10, 0);
        Spot("LimitRight", 30);
    }

    /// <summary>A trigger area whose child 0 is its highlight, then the given children, then T.</summary>
    static T Hot<T>(string name, float x, Action<T> set = null, params string[] children) where T : Component
    {
        GameObject go = Spot(name, x);
        // For example, Hot<C13_Engine>("Engine", 22, null, "EngineOFF", "Wrench") builds a spot at
        // 22 with the children ON, EngineOFF and Wrench, and only then adds C13_Engine.
        Host.Obj("ON", go, false);
        foreach (string c in children) Host.Obj(c, go);
        return Script(go, set);
    }
}
