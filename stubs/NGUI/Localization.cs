// Stand-in for NGUI's Localization (UI package not available outside Unity): a key-to-text table per language, loaded from CSV
// ("KEY,English,..." then one row a key) through loadFunction or the Resources text "Localization"; Get answers in the current language, and onLocalize
// tells of a change of language.
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public static class Localization
{
    public delegate byte[] LoadFunction(string path);

    public static LoadFunction loadFunction;

    public delegate void OnLocalizeNotification();

    /// Called when the language changes.
    public static OnLocalizeNotification onLocalize;

    private static Dictionary<string, string[]> mDictionary = new Dictionary<string, string[]>();
    private static string[] mLanguages;
    private static string mLanguage;
    private static int mLanguageIndex = -1;
    private static bool localizationHasBeenSet;

    public static string language
    {
        get
        {
            if (string.IsNullOrEmpty(mLanguage))
            {
                mLanguage = PlayerPrefs.GetString("Language", "English");
                LoadDictionary(mLanguage);
            }
            return mLanguage;
        }
        set
        {
            if (mLanguage != value)
            {
                mLanguage = value;
                LoadDictionary(value);
                PlayerPrefs.SetString("Language", value);
                // Only onLocalize hears of the change in this stub; NGUI's Localization also sends
                // the OnLocalize message through its UI roots.
                onLocalize?.Invoke();
            }
        }
    }

    private static void LoadDictionary(string value)
    {
        if (!localizationHasBeenSet)
        {
            byte[] bytes = loadFunction != null ? loadFunction("Localization") : Resources.Load<TextAsset>("Localization")?.bytes;
            localizationHasBeenSet = true;
            if (bytes != null)
            {
                LoadCSV(bytes);
            }
        }
        mLanguage = value;
        mLanguageIndex = mLanguages == null ? -1 : System.Array.IndexOf(mLanguages, value);
    }

    /// Replaces the table with the CSV text: the header row names the languages, each other row is a key and its texts.
    public static bool LoadCSV(byte[] bytes)
    {
        // The text is cut into rows before quotes are read, so a quoted text that holds a line
        // break becomes two rows here; NGUI's CSV reader keeps such a text in one field.
        string[] lines = Encoding.UTF8.GetString(bytes).TrimStart('\uFEFF').Replace("\r\n", "\n").Split('\n');
        List<string> header = lines.Length > 0 ? SplitCSV(lines[0]) : null;
        if (header == null || header.Count < 2)
        {
            return false;
        }
        localizationHasBeenSet = true;
        mLanguages = header.GetRange(1, header.Count - 1).ToArray();
        mDictionary = new Dictionary<string, string[]>();
        for (int i = 1; i < lines.Length; i++)
        {
            List<string> row = SplitCSV(lines[i]);
            if (row.Count > 1 && !string.IsNullOrEmpty(row[0]))
            {
                mDictionary[row[0]] = row.GetRange(1, row.Count - 1).ToArray();
            }
        }
        mLanguageIndex = System.Array.IndexOf(mLanguages, mLanguage);
        return true;
    }

    private static List<string> SplitCSV(string line)
    {
        List<string> fields = new List<string>();
        StringBuilder field = new StringBuilder();
        bool quoted = false;
        for (int i = 0; i < line.Length; i++)
        {
            char c = line[i];
            if (quoted && c == '"' && i + 1 < line.Length && line[i + 1] == '"')
            {
                field.Append('"');
                i++;
            }
            else if (c == '"')
            {
                quoted = !quoted;
            }
            else if (c == ',' && !quoted)
            {
                fields.Add(field.ToString());
                field.Clear();
            }
            else
            {
                field.Append(c);
            }
        }
        fields.Add(field.ToString());
        return fields;
    }

    public static string Get(string key)
    {
        if (string.IsNullOrEmpty(key))
        {
            return null;
        }
        string unused = language;
        if (mLanguages == null)
        {
            Debug.LogError("No localization data present");
            return null;
        }
        if (mLanguageIndex == -1)
        {
            mLanguageIndex = 0;
            mLanguage = mLanguages[0];
        }
        if (mDictionary.TryGetValue(key, out string[] vals))
        {
            if (mLanguageIndex < vals.Length && !string.IsNullOrEmpty(vals[mLanguageIndex]))
            {
                return vals[mLanguageIndex];
            }
            return vals[0];
        }
        return key;
    }
}
