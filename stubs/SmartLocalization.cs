// Stand-in for the SmartLocalization library (a small working replacement): one plain key=value
// file a language, Resources/Localization/Language.<code>.txt beside the program.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace SmartLocalization
{
    public class SmartCultureInfo
    {
        public string languageCode;
        public SmartCultureInfo(string languageCode) => this.languageCode = languageCode;
    }

    public class LanguageManager
    {
        static LanguageManager instance;
        public static LanguageManager Instance => instance ??= new LanguageManager();

        Dictionary<string, string> texts = new Dictionary<string, string>();

        static string file(string code)
            => Path.Combine(AppContext.BaseDirectory, "Resources", "Localization", "Language." + code + ".txt");

        /// <summary>The current UI culture's language when a file exists for it, else null.</summary>
        public SmartCultureInfo GetSupportedSystemLanguage()
        {
            string code = CultureInfo.CurrentUICulture.TwoLetterISOLanguageName;
            return File.Exists(file(code)) ? new SmartCultureInfo(code) : null;
        }

        public void ChangeLanguage(SmartCultureInfo culture) => ChangeLanguage(culture.languageCode);

        public void ChangeLanguage(string languageCode)
        {
            texts = File.ReadLines(file(languageCode)).Where(l => l.Contains('='))
                .ToDictionary(l => l.Substring(0, l.IndexOf('=')), l => l.Substring(l.IndexOf('=') + 1));
        }

        public string GetTextValue(string key) => texts.TryGetValue(key, out string value) ? value : null;
    }
}
