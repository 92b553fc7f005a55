/*
 * Loads a table of keys to texts for the current language from an XML resource into a static
 * dictionary shared by all instances. Each instance fills its TextMeshPro field with the text for
 * its StringKey. The first instance to Awake loads the table, and Start and OnEnable refresh the
 * text except on an object named Conversation. A missing key returns the key itself.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class TranslationManager : MonoBehaviour
{
    /// <summary>
    /// Only these languages have resources, and any other falls back to English.
    /// </summary>
    private static List<SystemLanguage> Languages = new List<SystemLanguage>()
    {
        SystemLanguage.Spanish,
        SystemLanguage.English
    };

    public TextMeshProUGUI GUIText;
    public string StringKey;

    private static Dictionary<string, string> dictionary;

    private void Awake()
    {
        if (dictionary == null)
        {
            LoadDictionary(Global.CurrentLanguage);
        }
    }

    // Use this for initialization
    void Start()
    {        
        if (transform.name != "Conversation")
        {
            SetGUIText();
        }
    }

    private void OnEnable()
    {        
        if (transform.name != "Conversation")
        {
            SetGUIText();
        }
    }

    public static void SelectLanguage(SystemLanguage language)
    {
        // Texts already shown keep the old language until their component's OnEnable runs again.
        LoadDictionary(language);
    }

    private static void LoadDictionary(SystemLanguage language)
    {
        if (Languages.Contains(language) == false)
        {
            language = SystemLanguage.English;
        }

        // Records the language actually used after the fallback.
        Global.CurrentLanguage = language;
        // Example: SystemLanguage.Spanish loads the TextAsset at Resources/Languages/Spanish.
        TextAsset textAsset = (TextAsset)Resources.Load("Languages/" + language.ToString());

        XmlDocument doc = new XmlDocument();
        doc.LoadXml(textAsset.text);

        // Only the root element's direct string children are read, and entries without a key
        // attribute are skipped.
        XmlNodeList strings = doc.DocumentElement.SelectNodes("string");
        dictionary = new Dictionary<string, string>(strings.Count);

        for (int i = 0; i < strings.Count; i++)
        {
            XmlNode itemNode = strings.Item(i);

            if (itemNode.Attributes["key"] != null)
            {
                // How to Parse Multiline String From XmlNode InnerText in C#?
                // https://stackoverflow.com/questions/23424302/how-to-parse-multiline-string-from-xmlnode-innertext-in-c

                String s = itemNode.InnerText;
                // Each piece is trimmed of carriage returns, tabs and spaces and empty pieces are
                // dropped, so indented text between leading and trailing newlines becomes its
                // lines joined by single newlines without indentation.
                String[] lines = s.Split(new Char[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);
                StringBuilder item = new StringBuilder(s.Length);

                foreach (String line in lines)
                {
                    if (item.Length > 0) item.Append("\n");
                    item.Append(line.Trim(new char[] { '\r', '\t', ' ' }));
                }
               
                try
                {
                    // A duplicate key throws here and is logged and skipped, so the first entry
                    // for a key wins.
                    dictionary.Add(itemNode.Attributes["key"].Value, item.ToString().Trim(new char[] { '\n', '\t', ' ' }));
                }
                catch (Exception ex)
                {
                    Debug.Log($"Language: {language.ToString()}" + 
                               "Key = " + itemNode.Attributes["key"].Value);
                    Debug.Log(ex.ToString());
                    continue;
                }
            }
            else
            {
                continue;
            }
        }
    }

    private void SetGUIText()
    {
        if (GUIText != null)
        {
            GUIText.text = Get(StringKey);
        }
    }

    public static string Get(string key)
    {
        // Stays empty until a table has loaded.
        if (dictionary == null) return string.Empty;

        try
        {
            // A missing key returns the key itself, and an empty key not in the table returns Key
            // is Empty, so untranslated text shows its key on screen.
            return !dictionary.ContainsKey(key) ? (string.IsNullOrEmpty(key) ? "Key is Empty" : key) : dictionary[key];
        }
        catch (Exception ex)
        {
            Debug.Log(ex.ToString());
            Debug.Log(key.ToString());
            return string.Empty;
        }
    }    
}
