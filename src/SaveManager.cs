/*
 * Holds game settings and progress and stores them through SecPlayerPrefs under fixed keys.
 * Construction resets to defaults, then writes them on the first run, detected by the missing
 * configuration marker key, or loads the stored values on later runs.
 */
using System;
using System.Text;
using UnityEngine;

public class SaveManager

{   
    //Configuration Game    
    private const string CONFIGURATION_KEY = "$$RALRELIO_GAME_CONFIGURATION$$";
    private const string CONFIGURATION_ID = "463171F5-DD0B-4787-B690-184BB0A942B2";
    
    //Setting
	public string ConfigurationID;
    public bool AllowMusic;
    public bool AllowSoundFX;
    public int CurrentChapter;
    /// <summary>
    /// Reset gives it twelve entries, and its length sets how many keys Save and Load touch.
    /// </summary>
    public int[] SecretItemsFound;

    public SaveManager()
    {        
        Reset();

        if (!SecPlayerPrefs.HasKey(CONFIGURATION_KEY))
        {
            // Save also writes the marker key, so later constructions load instead.
            Save();
        }
        else
        {
            Load();
        }
    }
    
    private void TestConfig()
    {

    }
    
    public void Reset()
    {
        ConfigurationID = CONFIGURATION_ID;
        AllowMusic = true;
        AllowSoundFX = true;
        CurrentChapter = 1;
        SecretItemsFound = new int[12];
    }

    public void Save()
    {
        SecPlayerPrefs.SetInt(CONFIGURATION_KEY, 1);
        SecPlayerPrefs.SetInt("AllowMusic", AllowMusic ? 1 : 0);
        SecPlayerPrefs.SetInt("AllowSoundFX",AllowSoundFX ? 1 : 0);        
        SecPlayerPrefs.SetInt("CurrentChapter", CurrentChapter);

        for (int i = 0; i < SecretItemsFound.Length; i++)
        {
            // Keys run from SecretItem_1 to SecretItem_12 for the twelve entries.
            SecPlayerPrefs.SetInt("SecretItem_" + (i + 1), SecretItemsFound[i]);
        }
    }

    public void Load()
    {
        // Any stored value other than 1 loads as false. ConfigurationID is not stored, so it keeps
        // the value from Reset.
        AllowMusic = SecPlayerPrefs.GetInt("AllowMusic") == 1 ? true : false;
        AllowSoundFX = SecPlayerPrefs.GetInt("AllowSoundFX") == 1 ? true : false;        
        CurrentChapter = SecPlayerPrefs.GetInt("CurrentChapter");

        for (int i = 0; i < SecretItemsFound.Length; i++)
        {
            SecretItemsFound[i] = SecPlayerPrefs.GetInt("SecretItem_" + (i + 1));
        }
    }

    public static T ToEnum<T>(string value, bool ignoreCase = true)
    {
        // Enum.Parse throws for a name that matches no member, and case is ignored unless
        // ignoreCase is false.
        return (T)Enum.Parse(typeof(T), value, ignoreCase);
    }

    public void ShowLOG()
    {
        // Secret items and the ID are not printed.
        StringBuilder str = new StringBuilder();
        str.Append("-----------------------------------------");
        str.AppendLine();
        str.Append("            CONFIGURACIÓN                ");
        str.AppendLine();
        str.Append("-----------------------------------------");
        str.AppendLine();
        str.AppendLine();
        str.Append("  Music Enabled = " + AllowMusic.ToString());
        str.AppendLine();
        str.Append("  Sound Enabled = " + AllowSoundFX.ToString());
        str.AppendLine();
        str.AppendLine();        
        str.Append("  CurrentChapter = " + CurrentChapter.ToString());
        str.AppendLine();

        str.Append("-----------------------------------------");

        Debug.Log(str.ToString());
    }
}
