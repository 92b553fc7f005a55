/*
 * Checks that a SaveManager starts with defaults and writes its prefs file, that saved values come
 * back in a new instance, and that TranslationManager switches language, falls back to English and
 * reports bad keys.
 */
using UnityEngine;
using Xunit;

public class SettingsTests : World
{
    [Fact]
    public void SettingsAndProgressComeBackOnTheNextStart()
    {
        // Constructing the first SaveManager already creates the prefs file. Defaults are sound
        // on, chapter 1 and twelve zeroed secret slots.
        var first = new SaveManager();
        Assert.True(first.AllowMusic);
        Assert.True(first.AllowSoundFX);
        Assert.Equal(1, first.CurrentChapter);
        Assert.Equal(new int[12], first.SecretItemsFound);
        Assert.True(System.IO.File.Exists(PrefsFile));

        first.AllowMusic = false;
        first.CurrentChapter = 3;
        first.SecretItemsFound[4] = 1;
        first.Save();

        // Values that were not changed keep their defaults after the reload.
        var restarted = new SaveManager();
        Assert.False(restarted.AllowMusic);
        Assert.True(restarted.AllowSoundFX);
        Assert.Equal(3, restarted.CurrentChapter);
        Assert.Equal(1, restarted.SecretItemsFound[4]);
        Assert.Equal(0, restarted.SecretItemsFound[5]);
    }

    [Fact]
    public void TextsComeInTheLanguageChosen()
    {
        TranslationManager.SelectLanguage(SystemLanguage.Spanish);
        Assert.Equal(SystemLanguage.Spanish, Global.CurrentLanguage);
        // The Spanish text is kept only to show that the English text differs from it.
        string spanish = TranslationManager.Get("Chapters.Chapter01.Title");

        TranslationManager.SelectLanguage(SystemLanguage.English);
        Assert.Equal("Chapter 1", TranslationManager.Get("Chapters.Chapter01.Title"));
        Assert.NotEqual(spanish, TranslationManager.Get("Chapters.Chapter01.Title"));

        // An unsupported language falls back to English.
        TranslationManager.SelectLanguage(SystemLanguage.Unknown);
        Assert.Equal(SystemLanguage.English, Global.CurrentLanguage);
        Assert.Equal("Chapter 1", TranslationManager.Get("Chapters.Chapter01.Title"));
    }

    [Fact]
    public void MissingOrEmptyKeysSayWhatIsWrong()
    {
        // A missing key returns the key itself, and an empty key returns a fixed message.
        Assert.Equal("No.Such.Key", TranslationManager.Get("No.Such.Key"));
        Assert.Equal("Key is Empty", TranslationManager.Get(""));
    }
}
