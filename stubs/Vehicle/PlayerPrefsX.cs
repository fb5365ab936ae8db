// Stand-in for PlayerPrefsX: a colour kept in PlayerPrefs as one string "r;g;b;a" under its key.
using System.Globalization;
using UnityEngine;

/// <summary>
/// Stores a colour as four semicolon-joined invariant floats; malformed entries give the default.
/// </summary>
public static class PlayerPrefsX
{
    public static Color GetColor(string key) { return GetColor(key, Color.black); }

    public static Color GetColor(string key, Color defaultValue)
    {
        string[] parts = PlayerPrefs.GetString(key, "").Split(';');
        if (parts.Length != 4) return defaultValue;
        var c = new float[4];
        for (int i = 0; i < 4; i++)
            if (!float.TryParse(parts[i], NumberStyles.Float, CultureInfo.InvariantCulture, out c[i])) return defaultValue;
        return new Color(c[0], c[1], c[2], c[3]);
    }

    public static void SetColor(string key, Color color)
    {
        CultureInfo inv = CultureInfo.InvariantCulture;
        PlayerPrefs.SetString(key, color.r.ToString("R", inv) + ";" + color.g.ToString("R", inv) + ";" + color.b.ToString("R", inv) + ";" + color.a.ToString("R", inv));
    }
}
