/*
 * Tests the screens outside chapter play: the secrets gallery, the end-of-chapter tips, the Tell
 * Us screen and the credits. Open registers the host scenes, loads the wanted scene and steps half
 * a second before returning the named component on the GUI object. FadeTo finishes a fade and
 * checks the scene name that results. Being part of HudTests, these tests share that class's base
 * and helpers.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>The screens around the chapters: secrets gallery, tips, tell us, credits.</summary>
public partial class HudTests
{
    static T Open<T>(SceneType scene) where T : Component
    {
        Host.Register();
        Global.LoadScene(scene);
        Engine.Step(0.5f);
        return Host.Find<T>("GUI");
    }

    static void FadeTo(string scene)
    {
        Host.BlackScreen();
        Engine.Step();
        Assert.Equal(scene, SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void TheSecretsGalleryShowsWhatWasFoundAndWrapsOverTwelve()
    {
        // Only entry index 2 is marked found before the gallery opens.
        Global.Configuration.SecretItemsFound[2] = 1;
        var gallery = Open<WindowSecretItems>(SceneType.Chapter_Secret);
        // The gallery starts at entry 1 of 12. An entry not yet found shows the placeholder texts,
        // a black image and a fully transparent logo.
        Assert.Equal(("?????", "You have not found this secret item yet.", "1/12"), (gallery.TextItemHeader.text, gallery.TextMessage.text, gallery.TextCounter.text));
        Assert.Equal(("Secret0", Color.black), (gallery.CurrentImage.sprite.name, gallery.CurrentImage.color));
        Assert.Equal(0, gallery.CurrentLogo.color.a);

        // Two Next presses reach entry 3, the found one, which shows its texts, its image in white
        // and its logo.
        gallery.OnButtonNext();
        gallery.OnButtonNext();
        Assert.Equal(("Secret item 1-3", "You found the secret item of chapter 1, part 3.", "3/12"), (gallery.TextItemHeader.text, gallery.TextMessage.text, gallery.TextCounter.text));
        Assert.Equal(("Secret2", Color.white), (gallery.CurrentImage.sprite.name, gallery.CurrentImage.color));
        Assert.Equal(("Logo2", Color.white), (gallery.CurrentLogo.sprite.name, gallery.CurrentLogo.color));

        // Three Previous presses go 3, 2, 1 and then wrap to 12. One Next from 12 wraps back to 1.
        for (int i = 0; i < 3; i++) gallery.OnButtonPrevious();
        Assert.Equal(("?????", "12/12", Color.black), (gallery.TextItemHeader.text, gallery.TextCounter.text, gallery.CurrentImage.color));
        Assert.Equal(0, gallery.CurrentLogo.color.a);
        gallery.OnButtonNext();
        Assert.Equal("1/12", gallery.TextCounter.text);

        gallery.OnButtonBack();
        FadeTo("Chapters");
    }

    [Fact]
    public void TheLastChapterEndsWithItsTipsTellUsAndTheCreditsThenTheChapterSelect()
    {
        // Chapter four's tips start at 1/3. Back from the first wraps to 3/3, and two Next presses
        // go 3, 1, 2.
        WindowTips.Chapter = 4;
        var tips = Open<WindowTips>(SceneType.Chapter_End);
        Assert.Equal(("Read the instructions carefully before starting a job.", "1/3", "Tip4_0"), (tips.TextTip.text, tips.TextCurrentTip.text, tips.Image.sprite.name));
        tips.OnButtonBack();
        Assert.Equal(("Ask for help when you do not know how to do something.", "3/3", "Tip4_2"), (tips.TextTip.text, tips.TextCurrentTip.text, tips.Image.sprite.name));
        tips.OnButtonNext();
        tips.OnButtonNext();
        Assert.Equal(("Check the address before delivering a parcel.", "2/3"), (tips.TextTip.text, tips.TextCurrentTip.text));
        tips.OnButtonContinue();
        FadeTo("Tell_Us");

        var tellUs = Host.Find<WindowTellUs>("GUI");
        // The two link buttons each open one URL, recorded in press order.
        tellUs.OnButtonFacebook();
        tellUs.OnButtonEmail();
        Assert.Equal("https://www.facebook.com/our.association", Application.OpenedURLs[0]);
        Assert.StartsWith("mailto:info@ourassociation.example?subject=", Application.OpenedURLs[1]);
        tellUs.OnButtonContinue();
        FadeTo("Credits");

        // Credits reached after the tips return to the chapter select.
        Host.Find<CreditsScreen>("GUI").OnButtonHome();
        FadeTo("Chapters");
    }

    [Fact]
    public void TipsWithoutAChapterShowTheFirstAndTellUsLeadsToTheChapterSelect()
    {
        // A chapter of 0 falls back to chapter one: its first tip is shown and WindowTips.Chapter
        // becomes 1.
        WindowTips.Chapter = 0;
        var tips = Open<WindowTips>(SceneType.Chapter_End);
        Assert.Equal(("Cross the street only when the light is green.", "Tip1_0"), (tips.TextTip.text, tips.Image.sprite.name));
        Assert.Equal(1, WindowTips.Chapter);
        Open<WindowTellUs>(SceneType.Tell_Us).OnButtonContinue();
        FadeTo("Chapters");
    }

    [Fact]
    public void CreditsOpenedFromTheStartRollWrapAndGoBackToTheStart()
    {
        // The credits roll starts at y = -575 and rises 25 units every half second, which is 50
        // units per second. At 35.5 s it reaches 1200 (-575 + 50 × 35.5). The next half-second
        // step places it at -600, and the one after moves it 25 up to -575 again. Home then leads
        // back to Start, the screen the credits were opened from.
        Open<StartScreen>(SceneType.Start).Show(1);
        Engine.Step();
        Host.Find<WindowOptions>("Options").OnButtonCredits();
        Host.BlackScreen();
        Engine.Step(0.5f);
        Transform roll = GameObject.Find("Credits").transform;
        Assert.Equal(-575, roll.localPosition.y);
        Engine.Run(35.5f, 0.5f);
        Assert.Equal(1200, roll.localPosition.y);
        Engine.Step(0.5f);
        Assert.Equal(-600, roll.localPosition.y);
        Engine.Step(0.5f);
        Assert.Equal(-575, roll.localPosition.y);

        Host.Find<CreditsScreen>("GUI").OnButtonHome();
        FadeTo("Start");
    }
}
