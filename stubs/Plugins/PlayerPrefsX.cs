// Stand-in for PlayerPrefsX, a community script the game used (not Unity's, not the game's); written for this
// project, not its code. Byte arrays are kept as Base64 strings in PlayerPrefs.
using System;
using UnityEngine;

public class PlayerPrefsX
{
    // an absent key gives an empty array
    public static byte[] GetByteArray(string key)
    {
        return Convert.FromBase64String(PlayerPrefs.GetString(key, ""));
    }

    public static void SetByteArray(string key, byte[] byteArray)
    {
        PlayerPrefs.SetString(key, Convert.ToBase64String(byteArray));
    }
}
