// Replacement for the SecPlayerPrefs plug-in (saved settings), not the plug-in: the values are
// kept through the PlayerPrefs stand-in, with no encryption.
using UnityEngine;

public static class SecPlayerPrefs
{
    public static bool HasKey(string key) => PlayerPrefs.HasKey(key);
    public static int GetInt(string key) => PlayerPrefs.GetInt(key);
    public static void SetInt(string key, int value) => PlayerPrefs.SetInt(key, value);
}
