/*
 * Drives the chapter selection menu. On start it enables one button per unlocked chapter, selects
 * the current chapter and shows that chapter's translated title, description, image and a count of
 * secrets found out of three. Chapter buttons call SelectChapter, which stores the choice in
 * selectedChapter, and OnButtonPlay reads that field to fade into the chapter's first scene.
 * Progress comes from Global.Configuration: CurrentChapter gates the buttons and SecretItemsFound
 * holds three flags per chapter. The remaining handlers fade to the test, secret, feedback and
 * start scenes.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class ChaptersScreen : MonoBehaviour
{
    #region Variables not visible in inspector
    #endregion

    #region Public variables
    [Header("General")]
    public TextMeshProUGUI CurrentChapter_Title;
    public TextMeshProUGUI CurrentChapter_Description;
    public TextMeshProUGUI CurrentChapter_TextSecrets;
    public Image CurrentChapter_Image;
    public Sprite[] ChapterSprites;    

    public Button ButtonPlay;

    public GameObject ButtonTestMode;
    #endregion

    #region Private variables
    /// <summary>
    /// Chapter number shown on screen, from 1 to 4. Only SelectChapter writes it, and
    /// ShowSecretsFound and OnButtonPlay read it, so SelectChapter must run before either of them.
    /// </summary>
    private int selectedChapter = 0;
    #endregion

    void Start()
    {        
        CheckButtons();
        SelectCurrentChapter();
        Global.Audio.PlayMusic(AudioManager.Sounds.MUSIC_03_02);
        // The test mode button is switched on at every visit, whatever the saved progress.
        ButtonTestMode.SetActive(true);
    }
    
    void CheckButtons() 
    {
        // Each chapter button is looked up by its exact scene object name and is clickable only
        // once CurrentChapter reaches its number. With CurrentChapter 2, buttons 1 and 2 are
        // enabled and buttons 3 and 4 are not.
        GameObject.Find("Button_Cap.01").GetComponent< Button>().interactable = (Global.Configuration.CurrentChapter>= 1);
        GameObject.Find("Button_Cap.02").GetComponent<Button>().interactable = (Global.Configuration.CurrentChapter >= 2);
        GameObject.Find("Button_Cap.03").GetComponent<Button>().interactable = (Global.Configuration.CurrentChapter >= 3);
        GameObject.Find("Button_Cap.04").GetComponent<Button>().interactable = (Global.Configuration.CurrentChapter >= 4);
    }

    void SelectCurrentChapter() 
    {
        SelectChapter(Global.Configuration.CurrentChapter);
    }

    public void SelectChapter(int index) 
    {
        // Only the upper bound is clamped, so a saved CurrentChapter of 5 or more shows chapter 4.
        // Index 1 reads ChapterSprites[0].
        if (index > 4) 
        {
            index = 4;
        }
        selectedChapter = index;
        // The translation key pads the number to two digits, so index 3 reads
        // "Chapters.Chapter03.Title" and "Chapters.Chapter03.Description".
        CurrentChapter_Title.text = TranslationManager.Get("Chapters.Chapter" + index.ToString("D2") + ".Title");
        CurrentChapter_Description.text = TranslationManager.Get("Chapters.Chapter" + index.ToString("D2") + ".Description");
        CurrentChapter_Image.sprite = ChapterSprites[index - 1];

        // Selecting the matching button ("Button_Cap.03" for index 3) keeps the highlighted button
        // in step with the shown chapter, also when the call comes from Start rather than from a
        // click.
        Button b = GameObject.Find("Button_Cap.0" + index).GetComponent<Button>();
        b.Select();

        ShowSecretsFound();
    }


    void ShowSecretsFound()
    {
        int found = 0;

        // Chapter n counts the flags equal to 1 at SecretItemsFound slots 3(n-1) to 3(n-1)+2, the
        // same slots WindowSecretItem sets. For chapter 2 with slots 3 and 5 set, the text ends in
        // "2/3". Any other selectedChapter leaves the count at 0.
        switch (selectedChapter)
        {
            case 1:
                if (Global.Configuration.SecretItemsFound[0]==1) { found++; }
                if (Global.Configuration.SecretItemsFound[1] == 1) { found++; }
                if (Global.Configuration.SecretItemsFound[2] == 1) { found++; }
                break;
            case 2:
                if (Global.Configuration.SecretItemsFound[3] == 1) { found++; }
                if (Global.Configuration.SecretItemsFound[4] == 1) { found++; }
                if (Global.Configuration.SecretItemsFound[5] == 1) { found++; }
                break;
            case 3:
                if (Global.Configuration.SecretItemsFound[6] == 1) { found++; }
                if (Global.Configuration.SecretItemsFound[7] == 1) { found++; }
                if (Global.Configuration.SecretItemsFound[8] == 1) { found++; }
                break;
            case 4:
                if (Global.Configuration.SecretItemsFound[9] == 1) { found++; }
                if (Global.Configuration.SecretItemsFound[10] == 1) { found++; }
                if (Global.Configuration.SecretItemsFound[11] == 1) { found++; }
                break;
        }

        CurrentChapter_TextSecrets.text = TranslationManager.Get("Chapters.TextSecrets") + "  " + found + "/3";
    }

    public void OnButtonPlay() 
    {
        // Always starts the first part of the selected chapter; a selectedChapter outside 1 to 4
        // does nothing.
        switch (selectedChapter)
        {
            case 1:
                Fader.Out(SceneType.Chapter01_01);
                break;
            case 2:
                Fader.Out(SceneType.Chapter02_01);
                break;
            case 3:
                Fader.Out(SceneType.Chapter03_01);
                break;
            case 4:
                Fader.Out(SceneType.Chapter04_01);
                break;
        }
    }

    public void OnButtonTest() 
    {
        Fader.Out(SceneType.Chapters_Test);
    }

    public void OnButtonSecrets() 
    {
        Fader.Out(SceneType.Chapter_Secret);
    }

    public void OnButtonTellUs() 
    {
        Fader.Out(SceneType.Tell_Us);
    }

    public void OnButtonHome() 
    {
        Fader.Out(SceneType.Start);
    }
}
