using System;
using System.Collections.Generic;
using System.IO;

namespace Barcode4._2
{
    /// <summary>
    /// The program's texts: "&lt;language&gt;.lang" files (key=value lines) in the language folder
    /// (TPA.ini [BarCode] LangPath, else "Lang" beside the program); the language is [BarCode] PrimaryLang.
    /// A key with no text answers itself.
    /// </summary>
    public class Localisation
    {
        private static Localisation instance;
        private readonly Dictionary<string, string> texts = new Dictionary<string, string>();
        private string primaryLanguage;

        public static Localisation GetInstance()
        {
            if (instance == null)
            {
                instance = new Localisation();
                string lang = MainWindow.TPAini == null ? null : MainWindow.TPAini.GetValue("BarCode", "PrimaryLang");
                instance.Reload(lang ?? "en");
            }
            return instance;
        }

        public static string GetLoc(string key)
        {
            string text;
            return GetInstance().texts.TryGetValue(key, out text) ? text : key;
        }

        public static string GetLangPath()
        {
            string path = MainWindow.TPAini == null ? null : MainWindow.TPAini.GetValue("BarCode", "LangPath");
            return path ?? Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Lang") + Path.DirectorySeparatorChar;
        }

        public string GetPrimaryLanguage()
        {
            return primaryLanguage;
        }

        public void Reload(string language)
        {
            primaryLanguage = language;
            texts.Clear();
            string file = Path.Combine(GetLangPath(), language + ".lang");
            if (!File.Exists(file))
                return;
            foreach (string line in File.ReadAllLines(file))
            {
                int eq = line.IndexOf('=');
                if (eq > 0)
                    texts[line.Substring(0, eq).Trim()] = line.Substring(eq + 1).Trim();
            }
        }
    }
}
