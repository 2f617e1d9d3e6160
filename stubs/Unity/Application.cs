// Stand-in for UnityEngine.Application: the machine's language, the data folder (moved by the
// environment variable WORDGAME_DATA_DIR), OpenURL (prints the URL) and Quit.
using System;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
    public static class Application
    {
        public static bool runInBackground { get; set; }

        public static string persistentDataPath
        {
            get
            {
                string dir = Environment.GetEnvironmentVariable("WORDGAME_DATA_DIR");
                if (string.IsNullOrEmpty(dir))
                    dir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "WordGame");
                Directory.CreateDirectory(dir);
                return dir;
            }
        }

        public static SystemLanguage systemLanguage
        {
            get
            {
                CultureInfo c = CultureInfo.CurrentUICulture;
                switch (c.TwoLetterISOLanguageName)
                {
                    case "ko": return SystemLanguage.Korean;
                    case "ja": return SystemLanguage.Japanese;
                    case "fr": return SystemLanguage.French;
                    case "ru": return SystemLanguage.Russian;
                    case "pt": return SystemLanguage.Portuguese;
                    case "de": return SystemLanguage.German;
                    case "es": return SystemLanguage.Spanish;
                    case "th": return SystemLanguage.Thai;
                    case "it": return SystemLanguage.Italian;
                    case "id": return SystemLanguage.Indonesian;
                    case "vi": return SystemLanguage.Vietnamese;
                    case "zh":
                        return c.Name.Contains("Hant") || c.Name.EndsWith("TW") || c.Name.EndsWith("HK") || c.Name.EndsWith("MO")
                            ? SystemLanguage.ChineseTraditional : SystemLanguage.ChineseSimplified;
                    // Every other language, Arabic or Dutch for example, reads as English here,
                    // while Unity reports those languages by their own values.
                    default: return SystemLanguage.English;
                }
            }
        }

        public static void OpenURL(string url) { Host.Output("URL: " + url); }

        // OnApplicationQuit to every live object, prefs written, then the player stops
        public static void Quit()
        {
            if (Host.IsQuit) return;
            Host.SendToAll("OnApplicationQuit", null);
            PlayerPrefs.Save();
            Host.IsQuit = true;
        }
    }

    public enum SystemLanguage
    {
        Unknown, Korean, Japanese, French, Russian, Portuguese, German, Spanish, Thai, Italian, Indonesian,
        Vietnamese, ChineseTraditional, ChineseSimplified, English
    }
}
