using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// The start of the game: the Start scene is built and run, Play is pressed, the fade reaches black
// and the chapter select that loads is shown.
Host.StartGame();
Engine.Run(0.5f);
Show("Start");

Host.Find<StartScreen>("GUI").OnButtonPlay();
Engine.Step();
Host.BlackScreen();
Engine.Run(0.5f);
Show("Chapters");

static void Show(string screen)
{
    Console.WriteLine($"== {SceneManager.GetActiveScene().name} (Global.CurrentScene = {Global.CurrentScene}, previous = {Global.PreviousScene})");
    Console.WriteLine($"   music: {Global.Audio.MusicSource.clip?.name}, playing: {Global.Audio.MusicSource.isPlaying}");
    if (screen == "Start")
    {
        StartScreen start = Host.Find<StartScreen>("GUI");
        Console.WriteLine($"   panel shown: {(start.Initial.activeSelf ? "Initial" : start.Options.activeSelf ? "Options" : start.Exit.activeSelf ? "Exit" : "none")}");
        Console.WriteLine($"   label: {Host.Find<TMPro.TextMeshProUGUI>("TextSecrets").text}");
        return;
    }
    ChaptersScreen chapters = Host.Find<ChaptersScreen>("ChaptersScreen");
    for (int i = 1; i <= 4; i++)
        Console.WriteLine($"   chapter {i}: {(Host.Find<Button>("Button_Cap.0" + i).interactable ? "unlocked" : "locked")}");
    Console.WriteLine($"   selected: {chapters.CurrentChapter_Title.text} - {chapters.CurrentChapter_Description.text}");
    Console.WriteLine($"   image: {chapters.CurrentChapter_Image.sprite.name}");
    Console.WriteLine($"   {chapters.CurrentChapter_TextSecrets.text}");
}
