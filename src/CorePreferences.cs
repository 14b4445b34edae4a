using UnityEngine;

/// <summary>
/// Typed preference values for Lua, kept in PlayerPrefs.
/// </summary>
public class CorePreferences : CoreSingleton<CorePreferences>
{
    public CorePreferences()
    {
    }

    /// <summary>
    /// PlayerPrefs loads on first use, so there is nothing to prepare.
    /// </summary>
    public void Init()
    {
    }

    /// <summary>
    /// PlayerPrefs writes each value through when it is set, so there is nothing left to write.
    /// </summary>
    public void Save()
    {
    }

    public int GetInt(string key)
    {
        return PlayerPrefs.GetInt(key);
    }

    public float GetFloat(string key)
    {
        return PlayerPrefs.GetFloat(key);
    }

    public string GetString(string key)
    {
        return PlayerPrefs.GetString(key);
    }

    public void SetInt(string key, int value)
    {
        PlayerPrefs.SetInt(key, value);
    }

    public void SetFloat(string key, float value)
    {
        PlayerPrefs.SetFloat(key, value);
    }

    public void SetString(string key, string value)
    {
        PlayerPrefs.SetString(key, value);
    }
}
