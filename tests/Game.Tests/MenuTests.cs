/*
 * Drives the menus through a simulated engine: each test seeds saved settings if needed, loads a
 * scene through Host and Global, steps frames with Engine, and then checks panels, the fader
 * animator, the mixer and the audio sources. A scene change goes through the fader. A button only
 * starts the fade out, and the next scene is built only once AtBlack forces the black screen, so
 * checks made before that still see the old scene. The helpers share the static game state that
 * the World constructor resets for each test.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>The start screen, its options and exit prompt, the chapter select, the test menu, the fader, the music.</summary>
public class MenuTests : World
{
    /// <summary>Settings saved by an earlier run, read back as the game's start does.</summary>
    static void Saved(Action<SaveManager> set)
    {
        // The second instance matters: Global.Configuration then holds only what Save wrote, so a
        // value that was set but not saved would not appear.
        var save = new SaveManager();
        set(save);
        save.Save();
        Global.Configuration = new SaveManager();
    }

    static void Load(SceneType scene)
    {
        // One Engine.Step after the load lets the scene come up before a test looks for its
        // objects.
        Host.Register();
        Global.LoadScene(scene);
        Engine.Step();
    }

    static StartScreen StartMenu()
    {
        Load(SceneType.Start);
        return Host.Find<StartScreen>("GUI");
    }

    /// <summary>The fade reaches black and the scene it loads is built.</summary>
    static string AtBlack()
    {
        // When the fade has no target scene, the returned name is the scene already active, as the
        // fader test shows with "Start".
        Host.BlackScreen();
        Engine.Step();
        return SceneManager.GetActiveScene().name;
    }

    static float Mixer(string group)
    {
        Global.Audio.MainMixer.GetFloat(group, out float value);
        return value;
    }

    /// <summary>
    /// Each active panel adds its letter: initial "I", options "O", exit "E". Two panels on at once
    /// would give "OE", and none gives "".
    /// </summary>
    static string Panel(StartScreen s) =>
        (s.Initial.activeSelf ? "I" : "") + (s.Options.activeSelf ? "O" : "") + (s.Exit.activeSelf ? "E" : "");

    [Fact]
    public void StartPlaysMusicAndPlayLoadsTheChapterSelect()
    {
        // Only sound effects are off in the save, so the FX mixer group sits at -80 and the FX
        // source at 0, while music keeps 0 dB.
        Saved(c => c.AllowSoundFX = false);
        StartScreen start = StartMenu();
        AudioManager audio = Host.Find<AudioManager>("AudioManager");
        Assert.Same(audio, Global.Audio);
        Assert.Equal("MUSIC_03_02", audio.MusicSource.clip.name);
        Assert.True(audio.MusicSource.isPlaying);
        Assert.Equal(0f, Mixer("MusicVolume"));
        Assert.Equal(-80f, Mixer("FxVolume"));
        Assert.Equal(0f, audio.FXSource.volume);
        Assert.Equal("I", Panel(start));

        // Show(1) opens options, Show(3) opens the exit prompt, and Show(2) leaves all three
        // panels off.
        start.Show(1);
        Assert.Equal("O", Panel(start));
        start.Show(3);
        Assert.Equal("E", Panel(start));
        start.Show(2);
        Assert.Equal("", Panel(start));
        start.Show(0);

        // After the press and one frame, the fader is fading out but Start is still active. The
        // rename then proves that the same AudioManager survives the load: it stays Global.Audio
        // and keeps playing, and the Chapters scene leaves no second object named AudioManager.
        start.OnButtonPlay();
        Engine.Step();
        Assert.True(Host.Find<Animator>("Fader").GetBool("FaderOut"));
        Assert.Equal("Start", SceneManager.GetActiveScene().name);
        audio.gameObject.name = "Kept";
        Assert.Equal("Chapters", AtBlack());
        Assert.Equal(SceneType.Chapters, Global.CurrentScene);
        Assert.Equal(SceneType.Start, Global.PreviousScene);
        Assert.NotNull(Host.Find<ChaptersScreen>("ChaptersScreen"));
        Assert.True(audio != null);
        Assert.Same(audio, Global.Audio);
        Assert.Null(GameObject.Find("AudioManager"));
        Assert.True(audio.MusicSource.isPlaying);
    }

    [Fact]
    public void ExitPromptGoesBackOrQuits()
    {
        StartScreen start = StartMenu();
        start.Show(3);
        WindowExit exit = Host.Find<WindowExit>("GUI");
        Assert.Equal("¿Quieres salir del juego?", exit.TextMessage.text);
        Assert.Equal("", exit.TextSub.text);

        // No returns to the initial panel without quitting. Yes sets QuitCalled, and a later frame
        // still shows Start, so quitting does not change the scene here.
        exit.OnButtonNo();
        Assert.Equal("I", Panel(start));
        Assert.False(Application.QuitCalled);

        start.Show(3);
        exit.OnButtonYes();
        Assert.True(Application.QuitCalled);
        Engine.Step();
        Assert.Equal("Start", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void ChapterSelectShowsProgressAndLoadsTheChosenScene()
    {
        // The counts fit three secret slots per chapter: chapter 3 covers indices 6–8 (6 and 8
        // set, so 2/3), chapter 2 covers 3–5 (5 set, so 1/3), and index 9 is not counted. Chapter
        // buttons up to CurrentChapter are enabled, and sprite names run one below the chapter
        // number.
        Saved(c => { c.CurrentChapter = 3; c.SecretItemsFound[5] = 1; c.SecretItemsFound[6] = 1; c.SecretItemsFound[8] = 1; c.SecretItemsFound[9] = 1; });
        Load(SceneType.Chapters);
        for (int i = 1; i <= 4; i++)
            Assert.Equal(i <= 3, Host.Find<Button>("Button_Cap.0" + i).interactable);
        ChaptersScreen screen = Host.Find<ChaptersScreen>("ChaptersScreen");
        Assert.Equal("Chapter 3", screen.CurrentChapter_Title.text);
        Assert.Equal("Go with Edu to school, on the bus and to the shopping centre.", screen.CurrentChapter_Description.text);
        Assert.Equal("Chapter2", screen.CurrentChapter_Image.sprite.name);
        Assert.Equal("Secrets found:  2/3", screen.CurrentChapter_TextSecrets.text);
        Assert.True(screen.ButtonTestMode.activeSelf);
        Assert.Equal("MUSIC_03_02", Global.Audio.MusicSource.clip.name);

        screen.SelectChapter(2);
        Assert.Equal("Chapter 2", screen.CurrentChapter_Title.text);
        Assert.Equal("Chapter1", screen.CurrentChapter_Image.sprite.name);
        Assert.Equal("Secrets found:  1/3", screen.CurrentChapter_TextSecrets.text);
        screen.OnButtonPlay();
        Assert.Equal("Chapter02_01", AtBlack());
        Assert.Equal(SceneType.Chapter02_01, Global.CurrentScene);

        var buttons = new (Action<ChaptersScreen> press, string scene)[]
        {
            (c => c.OnButtonTest(), "Chapters_Test"), (c => c.OnButtonSecrets(), "Chapter_Secret"),
            (c => c.OnButtonTellUs(), "Tell_Us"), (c => c.OnButtonHome(), "Start"),
        };
        // Each press starts from a freshly loaded Chapters scene, because the previous press left
        // another scene active.
        foreach (var (press, scene) in buttons)
        {
            Load(SceneType.Chapters);
            press(Host.Find<ChaptersScreen>("ChaptersScreen"));
            Assert.Equal(scene, AtBlack());
        }
    }

    [Fact]
    public void TestMenuLoadsEveryChapterScene()
    {
        // Button i loads the scene whose SceneType value is i + 1, so the last one, 11, leaves
        // Chapter04_03 current. Button 4 is then checked against a literal name.
        for (int i = 0; i < 12; i++)
        {
            Load(SceneType.Chapters_Test);
            Host.Find<ChaptersTest>("GUI").OnButtonPressed(i);
            Assert.Equal(((SceneType)(i + 1)).ToString(), AtBlack());
        }
        Assert.Equal(SceneType.Chapter04_03, Global.CurrentScene);
        Load(SceneType.Chapters_Test);
        Host.Find<ChaptersTest>("GUI").OnButtonPressed(4);
        Assert.Equal("Chapter02_02", AtBlack());
        Load(SceneType.Chapters_Test);
        Host.Find<ChaptersTest>("GUI").OnButtonBackPressed();
        Assert.Equal("Chapters", AtBlack());
    }

    [Fact]
    public void FaderWithoutSceneFadesBackInAndTellsTheScene()
    {
        // FaderIn is on once the Start scene is up.
        StartMenu();
        Animator animator = Host.Find<Animator>("Fader");
        Assert.True(animator.GetBool("FaderIn"));
        int raised = 0;
        GameEventHandler counter = () => raised++;
        Fader.OnBlackScreen += counter;
        try
        {
            // Out with no scene fades to black, raises OnBlackScreen once, keeps the scene and
            // fades back in. Out with a scene loads it without raising the event again, so the
            // count stays 1.
            Fader.Out();
            Assert.True(animator.GetBool("FaderOut"));
            Assert.False(animator.GetBool("FaderIn"));
            Assert.Equal("Start", AtBlack());
            Assert.Equal(1, raised);
            Assert.True(animator.GetBool("FaderIn"));
            Assert.False(animator.GetBool("FaderOut"));

            Fader.Out(SceneType.Chapters);
            Assert.Equal("Chapters", AtBlack());
            Assert.Equal(1, raised);
            Assert.True(Host.Find<Animator>("Fader").GetBool("FaderIn"));
        }
        finally { Fader.OnBlackScreen -= counter; }
    }

    [Fact]
    public void OptionsSwitchAndSaveMusicAndEffects()
    {
        // With music off in the save, the music source is not playing and its mixer group is at
        // -80.
        Saved(c => c.AllowMusic = false);
        StartScreen start = StartMenu();
        AudioSource music = Global.Audio.MusicSource, fx = Global.Audio.FXSource;
        Assert.False(music.isPlaying);
        Assert.Equal(-80f, Mixer("MusicVolume"));

        // Opening options and stepping a frame sets the sliders from the configuration: music 0,
        // effects 1.
        start.Show(1);
        Engine.Step();
        WindowOptions options = Host.Find<WindowOptions>("Options");
        Assert.Equal(0f, options.MusicSlider.value);
        Assert.Equal(1f, options.FXSlider.value);
        Assert.True(Global.Configuration.AllowSoundFX);
        Assert.Equal(0f, Mixer("FxVolume"));

        // A slider change applies at once and is saved at once, as a new SaveManager reads it
        // back. Effects are muted through the mixer and the source volume, and music through its
        // volume and the mixer.
        options.FXSlider.value = 0;
        Assert.Equal(-80f, Mixer("FxVolume"));
        Assert.Equal(0f, fx.volume);
        Assert.False(new SaveManager().AllowSoundFX);

        options.MusicSlider.value = 1;
        Assert.True(music.isPlaying);
        Assert.Equal(1f, music.volume);
        Assert.Equal(0f, Mixer("MusicVolume"));
        Assert.True(new SaveManager().AllowMusic);

        options.FXSlider.value = 1;
        Assert.Equal(0f, Mixer("FxVolume"));
        Assert.Equal(1f, fx.volume);
        options.MusicSlider.value = 0;
        Assert.Equal(0f, music.volume);
        Assert.Equal(-80f, Mixer("MusicVolume"));
        var saved = new SaveManager();
        Assert.False(saved.AllowMusic);
        Assert.True(saved.AllowSoundFX);

        // Home returns to the initial panel, and Credits fades to the Credits scene.
        options.OnButtonHome();
        Assert.Equal("I", Panel(start));
        start.Show(1);
        options.OnButtonCredits();
        Assert.Equal("Credits", AtBlack());
    }

    [Fact]
    public void MusicAndSoundsKeepTheirRules()
    {
        StartMenu();
        AudioManager audio = Global.Audio;
        Sounds s = AudioManager.Sounds;
        audio.PlayMusic(s.MUSIC_Main);
        Assert.Equal("MUSIC_Main", audio.MusicSource.clip.name);
        // PlayMusic with the clip already loaded does not restart a stopped source. PlayMusic with
        // no argument resumes it.
        audio.MusicSource.Stop();
        audio.PlayMusic(s.MUSIC_Main);
        Assert.False(audio.MusicSource.isPlaying);
        audio.PlayMusic();
        Assert.True(audio.MusicSource.isPlaying);

        Engine.Run(1.1f);
        // A repeat of the same clip is dropped: the second FX_GUI_ON right away and a third 0.5 s
        // later are not recorded, but one 1.1 s after the first is. Other clips and a volume
        // argument are recorded, and null is ignored.
        audio.PlayOneShot(s.FX_GUI_ON);
        audio.PlayOneShot(s.FX_GUI_ON);
        audio.PlayOneShot(s.FX_GUI_Error, 0.5f);
        audio.PlayOneShot(null);
        Engine.Run(0.5f);
        audio.PlayOneShot(s.FX_GUI_ON);
        Assert.Equal(new[] { s.FX_GUI_ON, s.FX_GUI_Error }, audio.FXSource.OneShots);
        Engine.Run(0.6f);
        audio.PlayOneShot(s.FX_GUI_ON);
        Assert.Equal(3, audio.FXSource.OneShots.Count);

        // Mute keeps the set volume, so unmuting restores 0.4 for music. For effects it restores
        // 0.3 and 0 dB on the mixer. Out-of-range volumes are clamped to 0–1.
        audio.SetVolume_Music(0.4f);
        audio.MuteMusic(true);
        Assert.Equal(0f, audio.MusicSource.volume);
        audio.MuteMusic(false);
        Assert.Equal(0.4f, audio.MusicSource.volume);
        audio.SetVolume_FX(0.3f);
        audio.MuteFX(true);
        Assert.Equal(-80f, Mixer("FxVolume"));
        audio.MuteFX(false);
        Assert.Equal(0.3f, audio.FXSource.volume);
        Assert.Equal(0f, Mixer("FxVolume"));
        audio.SetVolume_Music(1.5f);
        audio.SetVolume_FX(-1f);
        Assert.Equal(1f, audio.MusicSource.volume);
        Assert.Equal(0f, audio.FXSource.volume);

        audio.SetVolume_Music(0.2f);
        // From 0.2, FadeInMusic steps at once to 0.3, reaches 0.4 after 0.11 s and ends at 1.
        // FadeOutMusic steps down the same way: 0.9, 0.8, then 0.
        audio.FadeInMusic(1f);
        Assert.Equal(0.3f, audio.MusicSource.volume, 3);
        Engine.Run(0.11f);
        Assert.Equal(0.4f, audio.MusicSource.volume, 3);
        Engine.Run(1f);
        Assert.Equal(1f, audio.MusicSource.volume, 3);
        audio.FadeOutMusic(0f);
        Assert.Equal(0.9f, audio.MusicSource.volume, 3);
        Engine.Run(0.11f);
        Assert.Equal(0.8f, audio.MusicSource.volume, 3);
        Engine.Run(1f);
        Assert.Equal(0f, audio.MusicSource.volume, 3);
    }
}
