/*
 * Options menu that reads the auto-save and sound flags from ES2 storage each time it is shown and
 * writes each flag back when it is toggled. It shows localized On/Off labels and the last save's
 * day and time, and it can save, reload the last save or quit to scene 0. Whenever the menu is
 * disabled, day_time_ui.set_continue is called.
 */
using UnityEngine;
using UnityEngine.UI;

using SmartLocalization;

public class OptionsMenuManager : MonoBehaviour
{

    public RestartDayManager restart_day_manager;
    public GameMasterScript master;
    public DayTimeUI day_time_ui;

    bool auto_save = true;
    bool sound = true;

    public Text sound_text, auto_save_text, last_save_text;

    void Awake()
    {
        //Initialize the Language Manager
        LanguageManager languageManager = LanguageManager.Instance;

        //Change the language of the Instance using your systems prefered language
        SmartCultureInfo systemLanguage = languageManager.GetSupportedSystemLanguage();
        // Falls back to English when the system language is not supported.
        if (systemLanguage != null)
        {
            languageManager.ChangeLanguage(systemLanguage);
        }
        else
        {
            languageManager.ChangeLanguage("en");
        }

        // Starts hidden; show_menu reloads the stored flags each time it opens the menu.
        this.gameObject.SetActive(false);
    }

    public void show_menu()
    {
        // A flag keeps its current value, initially true, when no saved option exists.
        if (ES2.Exists("options?tag=autosave"))
        {
            auto_save = ES2.Load<bool>("options?tag=autosave");
        }
        if (ES2.Exists("options?tag=sound"))
        {
            sound = ES2.Load<bool>("options?tag=sound");
        }

        load_last_save_state_info();

        set_values();
        
        this.gameObject.SetActive(true);
    }

    void load_last_save_state_info()
    {
        // The label joins the localized last-save text, the localized Day word, the day number and
        // the timer's localized time.
        if (ES2.Exists("game_state"))
        {
            IslandTimer timer = ES2.Load<IslandTimer>("game_state?tag=island_timer");
            last_save_text.text = LanguageManager.Instance.GetTextValue("Options.LastSaveState") + " " + LanguageManager.Instance.GetTextValue("Day") + " " + timer.day + ", " + timer.time.localized_time();
        }
        else
        {
            last_save_text.text = LanguageManager.Instance.GetTextValue("Options.NoSaveState");
        }
    }

    public void save_now()
    {
        master.save_game();
        // Refreshes the label so it shows the save just written.
        load_last_save_state_info();
    }

    void set_values()
    {
        // The local strings shadow the fields, so this.auto_save and this.sound refer to the
        // stored flags.
        string auto_save = LanguageManager.Instance.GetTextValue("Options.AutoSave") + ": ";
        if (this.auto_save)
        {
            auto_save += LanguageManager.Instance.GetTextValue("Options.On");
        }
        else
        {
            auto_save += LanguageManager.Instance.GetTextValue("Options.Off");
        }

        string sound = LanguageManager.Instance.GetTextValue("Options.Sound") + ": ";
        if (this.sound)
        {
            sound += LanguageManager.Instance.GetTextValue("Options.On");
        }
        else
        {
            sound += LanguageManager.Instance.GetTextValue("Options.Off");
        }

        auto_save_text.text = auto_save;
        sound_text.text = sound;
    }

    public void load_game()
    {
        // Does nothing without a save; otherwise the scene reload goes through restart_day, which
        // sets the load-existing flag.
        if (ES2.Exists("game_state"))
        {
            this.gameObject.SetActive(false);
            restart_day_manager.restart_day();
        }
    }

    public void change_sound()
    {
        sound = !sound;
        ES2.Save(sound, "options?tag=sound");
        set_values();

        // The global listener volume silences or restores all audio, not only this menu.
        if (sound)
        {
            AudioListener.volume = 1;
        }
        else
        {
            AudioListener.volume = 0;
        }
    }

    public void change_auto_save()
    {
        auto_save = !auto_save;
        ES2.Save(auto_save, "options?tag=autosave");
        set_values();
    }

    public void cancel()
    {
        this.gameObject.SetActive(false);
    }

    public void quit()
    {
        Application.LoadLevel(0);
    }

    void OnDisable()
    {
        day_time_ui.set_continue();
    }

}
