// A stand-in for PlayerPrefsX, the third-party helper that keeps arrays in PlayerPrefs: each array is one
// string under the same key, so that PlayerPrefs.DeleteKey removes it.
using System;
using UnityEngine;

public class PlayerPrefsX
{
    private const char SEPARATOR = '\n';

    public static void SetIntArray(string key, int[] values)
    {
        PlayerPrefs.SetString(key, string.Join(SEPARATOR, values));
    }

    public static int[] GetIntArray(string key)
    {
        return Array.ConvertAll(GetStringArray(key), int.Parse);
    }

    public static void SetStringArray(string key, string[] values)
    {
        PlayerPrefs.SetString(key, string.Join(SEPARATOR, values));
    }

    /// <summary>A missing key, or an empty array, gives an empty array.</summary>
    public static string[] GetStringArray(string key)
    {
        string stored = PlayerPrefs.GetString(key, string.Empty);
        return stored.Length == 0 ? new string[0] : stored.Split(SEPARATOR);
    }
}
