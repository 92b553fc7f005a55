using System;
using System.Reflection;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The host's part, done by Unity's scenes and prefabs in the real game: it creates each scene's
/// objects, named and nested as the scripts look them up, wires their public fields, hands the
/// prefabs to the stand-in and delivers what the engine would (animation events, clicks).
/// Shared by the start example and the tests.
/// </summary>
public static class Host
{
    #region Helpers

    /// <summary>A new object under a parent, active unless told otherwise.</summary>
    public static GameObject Obj(string name, GameObject parent = null, bool active = true)
    {
        var go = new GameObject(name);
        if (parent != null) go.transform.SetParent(parent.transform);
        go.SetActive(active);
        return go;
    }

    /// <summary>Adds a component and sets its fields before the engine wakes it.</summary>
    public static T Add<T>(GameObject go, Action<T> set = null) where T : Component
    {
        T c = go.AddComponent<T>();
        set?.Invoke(c);
        return c;
    }

    /// <summary>A new object with one component whose fields are set.</summary>
    public static T Make<T>(string name, GameObject parent = null, Action<T> set = null, bool active = true) where T : Component
    {
        return Add(Obj(name, parent, active), set);
    }

    /// <summary>A trigger area: an object with a BoxCollider2D at the world point (x, y).</summary>
    public static GameObject Spot(string name, float x, float y = 0, GameObject parent = null)
    {
        GameObject go = Obj(name, parent);
        go.transform.position = new Vector3(x, y, 0);
        Add<BoxCollider2D>(go);
        return go;
    }

    /// <summary>A secret item as the scenes make it: touchable, on the "Interaction" layer.</summary>
    public static GameObject Secret(GameObject item)
    {
        item.layer = LayerMask.NameToLayer("Interaction");
        Add<BoxCollider2D>(item);
        return item;
    }

    public static TextMeshProUGUI Text(string name, GameObject parent) => Make<TextMeshProUGUI>(name, parent);
    public static Button Button(string name, GameObject parent) => Make<Button>(name, parent);

    public static Slider Slider(string name, GameObject parent, UnityEngine.Object target, string handler)
    {
        Slider s = Make<Slider>(name, parent);
        s.onValueChanged.AddPersistentListener(target, handler);
        return s;
    }

    /// <summary>Blank placeholder art, named.</summary>
    public static Sprite[] Sprites(string prefix, int count)
    {
        var sprites = new Sprite[count];
        for (int i = 0; i < count; i++) sprites[i] = new Sprite { name = prefix + i };
        return sprites;
    }

    public static T Find<T>(string name) where T : class => GameObject.Find(name)?.GetComponent<T>();

    #endregion

    #region Every scene

    /// <summary>The audio object every scene holds (only the first one is kept) and the fader.</summary>
    public static void Common()
    {
        GameObject audio = Obj("AudioManager");
        Add<Sounds>(audio, s =>
        {
            foreach (FieldInfo f in typeof(Sounds).GetFields())
                f.SetValue(s, new AudioClip { name = f.Name });
        });
        AudioSource music = Make<AudioSource>("Music", audio);
        AudioSource fx = Make<AudioSource>("FX", audio);
        Add<AudioManager>(audio, a =>
        {
            a.MainMixer = new UnityEngine.Audio.AudioMixer { name = "MainMixer" };
            a.MusicSource = music;
            a.FXSource = fx;
        });
        Make<Fader>("Fader", null, f => Add<Animator>(f.gameObject));
    }

    /// <summary>The fade's animation reaches black: the event the fader's clip raises.</summary>
    public static void BlackScreen() => Find<Fader>("Fader").On_BlackScreen();

    /// <summary>Registers the scenes and loads the first one, as the game's start does.</summary>
    public static void StartGame(string firstScene = "Start")
    {
        Engine.Reset();
        Register();
        SceneManager.LoadScene(firstScene);
        Engine.Step();
    }

    public static void Register()
    {
        Engine.RegisterScene("Start", BuildStart);
        Engine.RegisterScene("Chapters", BuildChapters);
        Engine.RegisterScene("Chapters_Test", BuildChaptersTest);
        Engine.RegisterScene("Chapter_Secret", BuildSecrets);
        Engine.RegisterScene("Chapter_End", BuildTips);
        Engine.RegisterScene("Tell_Us", BuildTellUs);
        Engine.RegisterScene("Credits", BuildCredits);
    }

    #endregion

    #region Menus

    public static void BuildStart()
    {
        Common();
        GameObject gui = Obj("GUI");
        GameObject initial = Obj("Initial", gui);
        TextMeshProUGUI label = Text("TextSecrets", initial);
        Make<TranslationManager>("Label", initial, t => { t.GUIText = label; t.StringKey = "Chapters.TextSecrets"; });
        GameObject options = Obj("Options", gui);
        Add<WindowOptions>(options, w =>
        {
            w.MusicSlider = Slider("MusicSlider", options, w, nameof(WindowOptions.OnValueChanged_Music));
            w.FXSlider = Slider("FXSlider", options, w, nameof(WindowOptions.OnValueChanged_SFX));
        });
        GameObject exit = Obj("Exit", gui);
        Add<WindowExit>(gui, w => { w.TextMessage = Text("TextMessage", exit); w.TextSub = Text("TextSub", exit); });
        Add<StartScreen>(gui, s => { s.Initial = initial; s.Options = options; s.Exit = exit; });
    }

    public static void BuildChapters()
    {
        Common();
        GameObject gui = Obj("GUI");
        for (int i = 1; i <= 4; i++) Button("Button_Cap.0" + i, gui);
        Make<ChaptersScreen>("ChaptersScreen", gui, c =>
        {
            c.CurrentChapter_Title = Text("Title", gui);
            c.CurrentChapter_Description = Text("Description", gui);
            c.CurrentChapter_TextSecrets = Text("TextSecrets", gui);
            c.CurrentChapter_Image = Make<Image>("Image", gui);
            c.ChapterSprites = Sprites("Chapter", 4);
            c.ButtonPlay = Button("ButtonPlay", gui);
            c.ButtonTestMode = Obj("ButtonTestMode", gui, false);
        });
    }

    public static void BuildChaptersTest()
    {
        Common();
        Make<ChaptersTest>("GUI");
    }

    public static void BuildSecrets()
    {
        Common();
        GameObject gui = Obj("GUI");
        Add<WindowSecretItems>(gui, w =>
        {
            w.ButtonPrevious = Obj("ButtonPrevious", gui);
            w.ButtonNext = Obj("ButtonNext", gui);
            w.TextItemHeader = Text("TextItemHeader", gui);
            w.TextMessage = Text("TextMessage", gui);
            w.TextCounter = Text("TextCounter", gui);
            w.Sprites = Sprites("Secret", 12);
            w.CurrentImage = Make<Image>("Image", gui);
            w.Logos = Sprites("Logo", 6);
            w.CurrentLogo = Make<Image>("Logo", gui);
        });
    }

    public static void BuildTips()
    {
        Common();
        GameObject gui = Obj("GUI");
        Add<WindowTips>(gui, w =>
        {
            w.Image = Make<Image>("Image", gui);
            w.TextTip = Text("TextTip", gui);
            w.TextCurrentTip = Text("TextCurrentTip", gui);
            w.Chapter01_Sprites = Sprites("Tip1_", 3);
            w.Chapter02_Sprites = Sprites("Tip2_", 3);
            w.Chapter03_Sprites = Sprites("Tip3_", 3);
            w.Chapter04_Sprites = Sprites("Tip4_", 3);
        });
    }

    public static void BuildTellUs()
    {
        Common();
        Make<WindowTellUs>("GUI");
    }

    public static void BuildCredits()
    {
        Common();
        GameObject gui = Obj("GUI");
        Add<CreditsScreen>(gui, c => c.Credits = Obj("Credits", gui).transform);
    }

    #endregion

    #region Chapters

    /// <summary>
    /// A chapter scene's common objects: audio, fader, the HUD placeholder that GameManager
    /// replaces with the prefab, GameManager, the camera following the player, and the player
    /// (named as the scripts look it up) with MovePlayer. Returns the player.
    /// </summary>
    public static GameObject Chapter(string player, float x = 0)
    {
        Common();
        RegisterPrefabs();
        Obj("GameScreen");
        Make<GameManager>("GameManager");
        GameObject hero = Obj(player);
        hero.transform.position = new Vector3(x, 0, 0);
        Add<MovePlayer>(hero);
        Add<BoxCollider2D>(hero);
        Camera camera = Make<Camera>("Main Camera", null, c => c.tag = "MainCamera");
        Add<FollowPlayer>(camera.gameObject, f => { f.CurrentPlayer = hero.transform; f.LimitLeft = -100; f.LimitRight = 100; });
        return hero;
    }

    /// <summary>The HUD prefab and the inventory item prefab, handed to Resources.Load.</summary>
    public static void RegisterPrefabs()
    {
        if (Resources.Load("Prefabs/GameScreen") != null) return;

        GameObject root = Obj("GameScreen");
        GameObject ui = Obj("UI", root);
        GameObject inventory = Obj("Inventory", ui);
        Obj("Content", Obj("Viewport", Obj("Bar", inventory)));
        Add<InventoryManager>(inventory);

        GameObject clues = Obj("WindowClues", root, false);
        Add<WindowClues>(clues, w =>
        {
            w.ClueImage = Make<Image>("ClueImage", clues);
            w.Chapter01_Sprites = Sprites("Clue1_", 9);
            w.Chapter02_Sprites = Sprites("Clue2_", 9);
            w.Chapter03_Sprites = Sprites("Clue3_", 9);
            w.Chapter04_Sprites = Sprites("Clue4_", 9);
            w.ButtonSprites = Sprites("ClueButton", 2);
            w.ButtonClue01 = Button("ButtonClue01", clues);
            w.ButtonClue02 = Button("ButtonClue02", clues);
            w.ButtonClue03 = Button("ButtonClue03", clues);
            w.TextNextClueTitle = Obj("TextNextClueTitle", clues);
            w.TextNextClueTime = Text("TextNextClueTime", clues);
        });

        GameObject pause = Obj("WindowPause", root, false);
        Add<WindowOptions>(pause, w =>
        {
            w.MusicSlider = Slider("MusicSlider", pause, w, nameof(WindowOptions.OnValueChanged_Music));
            w.FXSlider = Slider("FXSlider", pause, w, nameof(WindowOptions.OnValueChanged_SFX));
        });
        GameObject pausePanel = Obj("PausePanel", pause);
        Add<WindowPause>(pausePanel, w =>
        {
            w.MusicSlider = Slider("MusicSlider", pausePanel, w, nameof(WindowPause.OnValueChanged_Music));
            w.FXSlider = Slider("FXSlider", pausePanel, w, nameof(WindowPause.OnValueChanged_SFX));
        });

        GameObject exit = Obj("WindowExit", root, false);
        Add<WindowExit>(exit, w => { w.TextMessage = Text("TextMessage", exit); w.TextSub = Text("TextSub", exit); });

        GameObject secret = Obj("WindowSecret", root, false);
        GameObject secretWindow = Obj("Window", secret);
        Add<WindowSecretItem>(secretWindow, w =>
        {
            w.CurrentImage = Make<Image>("Image", secretWindow);
            w.Sprites = Sprites("Secret", 12);
            w.CurrentLogo = Make<Image>("Logo", secretWindow);
            w.Logos = Sprites("Logo", 6);
            w.TextHeader = Text("TextHeader", secretWindow);
            w.TextMessage = Text("TextMessage", secretWindow);
        });

        Add<GameScreen>(root, g =>
        {
            g.UI = ui;
            g.ButtonClues = Button("ButtonClues", ui);
            Add<Image>(g.ButtonClues.gameObject);
            g.ButtonPause = Button("ButtonPause", ui);
            g.Inventory = inventory;
            g.ButtonAction = Obj("ButtonAction", ui);
            g.ButtonSprites = Sprites("ButtonClues", 2);
            g.WindowClues = clues;
            g.WindowPause = pause;
            g.WindowExit = exit;
            g.WindowSecret = secret;
        });
        Add<ClueManager>(root);
        Engine.RegisterPrefab("Prefabs/GameScreen", root);

        GameObject slot = Obj("InventoryItem");
        GameObject item = Obj("Item", slot);
        Add<Image>(item);
        Add<InventoryItem>(item, i => i.Sprites = Sprites("Item", 51));
        Engine.RegisterPrefab("Prefabs/InventoryItem", slot);
    }

    #endregion
}
