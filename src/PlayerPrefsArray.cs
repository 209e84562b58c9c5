using UnityEngine;

/// <summary>
/// A string array kept in one PlayerPrefs entry, its items joined by a separator. An unset key and
/// an empty array both read back as an empty array.
/// </summary>
public class PlayerPrefsArray
{
    const char Separator = '|';

    public static string[] GetString(string key)
    {
        string value = PlayerPrefs.GetString(key);
        if (value.Length == 0)
            return new string[0];
        return value.Split(Separator);
    }

    public static void SetString(string key, string[] value)
    {
        PlayerPrefs.SetString(key, string.Join(Separator.ToString(), value));
    }
}
