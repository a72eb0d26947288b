using System.Collections.Generic;
using System.Text.Json;
using UnityEngine;

/// <summary>
/// Texts in the language in use, read from Resources/Localization: one table of keys per
/// language. A key with no text shows the key itself.
/// </summary>
public static class JsonLocalization
{
    private const string USE_LAN_KEY = "UseLan";

    private static Dictionary<string, Dictionary<string, string>> _lanTexts;

    public static string GetUseLan()
    {
        return GameSave.GetString(USE_LAN_KEY, "English");
    }

    public static void SetUseLan(string lan)
    {
        GameSave.SetString(USE_LAN_KEY, lan);
    }

    public static string GetLanText(string key, params string[] args)
    {
        if (_lanTexts == null)
        {
            _lanTexts = JsonSerializer.Deserialize<Dictionary<string, Dictionary<string, string>>>(
                Resources.Load<TextAsset>("Localization").text);
        }
        Dictionary<string, string> texts;
        string text;
        if (!_lanTexts.TryGetValue(GetUseLan(), out texts) || !texts.TryGetValue(key, out text))
        {
            text = key;
        }
        return args.Length > 0 ? string.Format(text, args) : text;
    }
}
