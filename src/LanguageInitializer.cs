using UnityEngine;

using SmartLocalization;

public class LanguageInitializer : MonoBehaviour {

    void Awake()
    {
        //Initialize the Language Manager
        LanguageManager languageManager = LanguageManager.Instance;

        //Change the language of the Instance using your systems prefered language
        SmartCultureInfo systemLanguage = languageManager.GetSupportedSystemLanguage();
        // A null result means no supported match for the system language, so English is used.
        if (systemLanguage != null)
        {
            languageManager.ChangeLanguage(systemLanguage);
        }
        else
        {
            languageManager.ChangeLanguage("en");
        }
    }

}
