/*
 * Covers the options menu, the outro screen, scene loading and panels, language choice and the
 * store link. Most tests build a small scene inactive, attach and wire components, and then
 * activate it so that startup sees the set fields; the others use the island scene and its
 * buttons. Scene changes are checked through Engine.LevelToLoad, where 0 is the main menu and 1 is
 * the game scene.
 */
using System;
using System.Globalization;
using System.IO;
using SmartLocalization;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : SceneTest
{
    [Fact]
    public void options_menu_stores_choices_saves_loads_and_resumes_the_clock_on_close()
    {
        // Sound is stored as off before the scene starts, so the menu shows the stored value on
        // opening.
        ES2.Save(false, "options?tag=sound");
        island();
        click("Options");
        Assert.Equal(new[] { "Sound: off", "Auto save: on", "No save" }, new[] { text("SoundText"), text("AutoSaveText"), text("LastSaveText") });
        // With no save yet, LoadGame does nothing and the menu stays open.
        click("LoadGame");
        Assert.NotNull(GameObject.Find("OptionsMenu"));

        click("Sound");
        click("AutoSave");
        Assert.Equal(new[] { "Sound: on", "Auto save: off" }, new[] { text("SoundText"), text("AutoSaveText") });
        // Each toggle updates the listener volume and the stored option at once, without a
        // separate save step.
        Assert.Equal(1, AudioListener.volume);
        Assert.True(ES2.Load<bool>("options?tag=sound") && !ES2.Load<bool>("options?tag=autosave"));
        click("SaveNow");
        // SaveNow records the current time; the open menu has paused the clock, so it is still
        // 8:00.
        Assert.Equal("Last save: Day 1, 8:00", text("LastSaveText"));

        // With a save present, LoadGame closes the menu, shows Loading and sets load_existing; one
        // frame later the reloaded clock runs on from the saved 8:00.
        click("LoadGame");
        Assert.Null(GameObject.Find("OptionsMenu"));
        Assert.NotNull(GameObject.Find("Loading"));
        Assert.True(GlobalInfo.load_existing);
        Assert.Equal(1, Engine.LevelToLoad);
        Engine.Frame(1);
        Assert.Equal("Day 1, 8:01", text("DayTime"));
        click("Options");
        click("Quit");
        Assert.Equal(0, Engine.LevelToLoad);
    }

    [Fact]
    public void outro_button_is_locked_for_three_seconds_then_loads_the_main_menu()
    {
        GameObject outro = make("Outro");
        Button button = make("Done", outro).AddComponent<Button>();
        OutroManager manager = outro.AddComponent<OutroManager>();
        outro.SetActive(true);

        // The button is still locked at 2.5 seconds and unlocks once 3 seconds have passed.
        Engine.Frame(2.5f);
        Assert.False(button.interactable);
        Engine.Frame(0.5f);
        Assert.True(button.interactable);
        manager.done();
        Assert.Equal(0, Application.loadedLevel);
    }

    [Fact]
    public void scenes_load_and_panels_open_and_close()
    {
        GameObject scene = make("Scene");
        RestartDayManager restart = make("RestartDay", scene).AddComponent<RestartDayManager>();
        restart.loading_gui = make("Loading", scene).AddComponent<LoadingGUI>();
        GameObject panel = make("Panel", scene);
        panel.AddComponent<Animator>();
        CanvasGroup group = panel.AddComponent<CanvasGroup>();
        panel.AddComponent<RectTransform>();
        Menu menu = panel.AddComponent<Menu>();
        scene.SetActive(true);
        // A zero-length frame runs startup, which hides RestartDay and Loading and applies the
        // closed panel state.
        Engine.Frame(0);

        // isOpen drives the CanvasGroup: a closed menu neither takes input nor blocks raycasts,
        // and an open one does both.
        Assert.False(restart.gameObject.activeSelf || restart.loading_gui.gameObject.activeSelf);
        Assert.False(menu.isOpen || group.interactable || group.blocksRaycasts);
        menu.isOpen = true;
        Assert.True(menu.isOpen && group.interactable && group.blocksRaycasts);

        // restart_day shows Loading and reloads level 1 with load_existing set, whereas
        // show_main_menu clears the flag and loads level 0.
        restart.restart_day();
        Assert.True(restart.loading_gui.gameObject.activeSelf && GlobalInfo.load_existing);
        Assert.Equal(1, Engine.LevelToLoad);
        restart.show_main_menu();
        Assert.False(GlobalInfo.load_existing);
        Assert.Equal(0, Engine.LevelToLoad);
        // Level 1 is loaded first, so the 0 that follows comes from load_main_menu.
        Application.LoadLevel(1);
        panel.AddComponent<LoadMainMenuScript>().load_main_menu();
        Assert.Equal(0, Engine.LevelToLoad);
    }

    [Fact]
    public void the_system_language_is_used_when_its_file_exists_else_english()
    {
        // A French file with one key is written into the resources. It is used under fr-FR, while
        // de-DE has no file and falls back to English. The finally block removes the file and
        // restores the culture so that later tests see neither.
        string french = Path.Combine(AppContext.BaseDirectory, "Resources", "Localization", "Language.fr.txt");
        CultureInfo culture = CultureInfo.CurrentUICulture;
        File.WriteAllText(french, "Day=Jour\n");
        try
        {
            CultureInfo.CurrentUICulture = new CultureInfo("fr-FR");
            new GameObject("Language").AddComponent<LanguageInitializer>();
            Assert.Equal("Jour", LanguageManager.Instance.GetTextValue("Day"));

            CultureInfo.CurrentUICulture = new CultureInfo("de-DE");
            new GameObject("Language").AddComponent<LanguageInitializer>();
            Assert.Equal("Day", LanguageManager.Instance.GetTextValue("Day"));
        }
        finally
        {
            File.Delete(french);
            CultureInfo.CurrentUICulture = culture;
        }
    }

    [Fact]
    public void rate_opens_the_store_page_of_the_app()
    {
        // The opened URL uses the market scheme with the app id after it.
        Rate.rate_app_on_store();
        Assert.StartsWith("market://details?id=", Engine.OpenedUrl);
    }
}
