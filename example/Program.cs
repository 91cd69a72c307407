// The start: does the engine's part for the island scene (level 1). It builds the scene inactive,
// wires it as the scene holds it, activates it, then plays lines from standard input:
// "click NAME", "tap X Y" (a screen point), "wait SECONDS".
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    /// <summary>
    /// Length of each frame that tap and wait run, in seconds. DayTimeUI adds one island minute per
    /// whole second, so four frames make one minute.
    /// </summary>
    const float frame = 0.25f;

    /// <summary>
    /// Creates a child of parent. Under the inactive scene root the child is inactive in hierarchy,
    /// so components added to it later stay unwoken until the root is activated.
    /// </summary>
    static GameObject make(string name, GameObject parent)
    {
        GameObject go = new GameObject(name);
        // Parenting must come before any AddComponent. A parentless object counts as active, so
        // AddComponent would run Awake at once, before the fields below are set.
        go.transform.parent = parent.transform;
        return go;
    }

    static void button(GameObject go, Action press)
    {
        go.AddComponent<Button>().onClick.AddListener(press);
        go.AddComponent<NormalButtonSound>();
    }

    /// <summary>
    /// The Animator goes on before T, so on activation awaken reaches the Animator first, since it
    /// visits an object's components in the order they were added.
    /// </summary>
    static T with_animator<T>(string name, GameObject scene) where T : Component
    {
        GameObject go = make(name, scene);
        go.AddComponent<Animator>();
        return go.AddComponent<T>();
    }

    public static void build_island()
    {
        // Drops every object and timer and resets time, input and LevelToLoad to -1, so a rebuild
        // after a level load starts from nothing.
        Engine.NewScene();
        GameObject scene = new GameObject("Island");
        // Building under an inactive root holds back every Awake until all fields are wired. The
        // activation at the end then wakes everything.
        scene.SetActive(false);
        // This is the first component after the root's Transform, so its Awake runs before any
        // child's: awaken visits an object's own components before its children.
        scene.AddComponent<LanguageInitializer>();

        GameObject sound = make("SoundObject", scene);
        sound.tag = "SoundManager";
        foreach (string clip in new[] { "beach", "river", "invention", "wolf", "click" })
            sound.AddComponent<AudioSource>().clip = AudioClip.Create(clip, 44100, 1, 44100, false);

        GameMasterScript master = make("GameMaster", scene).AddComponent<GameMasterScript>();
        master.sound_manager = sound.AddComponent<SoundManager>();
        GameObject menu = make("ItemMenu", scene);
        master.item_menu = menu.AddComponent<ItemMenuManager>();
        master.item_menu.game_master = master;
        // One menu entry per item kind, named after it, so a line such as "click Stone" presses
        // that entry.
        foreach (ItemType type in Enum.GetValues(typeof(ItemType)))
        {
            GUIItem item = make(type.ToString(), menu).AddComponent<GUIItem>();
            item.type = type;
            item.amount_text = make(type + " amount", item.gameObject).AddComponent<Text>();
            item.selection_image = make(type + " selected", item.gameObject);
            item.selection_image.AddComponent<Text>().text = "selected";
            // The image starts hidden. An inactive object's Text is left out of the printed state,
            // so "selected" shows only while the image is active.
            item.selection_image.SetActive(false);
            // Each loop pass has its own item variable, so every button passes its own entry.
            button(item.gameObject, () => master.item_menu.gui_item_pressed(item));
        }

        DayTimeUI day_time = make("DayTime", scene).AddComponent<DayTimeUI>();
        day_time.text = day_time.gameObject.AddComponent<Text>();
        day_time.master = master;

        RestartDayManager restart = make("RestartDay", scene).AddComponent<RestartDayManager>();
        restart.loading_gui = make("Loading", scene).AddComponent<LoadingGUI>();
        restart.loading_gui.gameObject.AddComponent<Text>().text = "loading";

        OptionsMenuManager options = make("OptionsMenu", scene).AddComponent<OptionsMenuManager>();
        options.master = master;
        options.day_time_ui = day_time;
        options.restart_day_manager = restart;
        options.sound_text = make("SoundText", options.gameObject).AddComponent<Text>();
        options.auto_save_text = make("AutoSaveText", options.gameObject).AddComponent<Text>();
        options.last_save_text = make("LastSaveText", options.gameObject).AddComponent<Text>();
        button(make("Sound", options.gameObject), options.change_sound);
        button(make("AutoSave", options.gameObject), options.change_auto_save);
        button(make("SaveNow", options.gameObject), options.save_now);
        button(make("LoadGame", options.gameObject), options.load_game);
        button(make("Cancel", options.gameObject), options.cancel);
        button(make("Quit", options.gameObject), options.quit);
        // Pauses the clock before the menu opens.
        button(make("Options", scene), () => { day_time.set_pause(); options.show_menu(); });

        Camera cam = make("MainCamera", scene).AddComponent<Camera>();
        MapInfo map = make("Map", scene).AddComponent<MapInfo>();
        map.master = master;
        map.map_camera = make("MapCamera", scene);
        map.map_camera.AddComponent<Camera>();
        map.map_container = make("MapContainer", scene);
        map.map_container.AddComponent<Text>().text = "island map";
        map.helper_button = make("MapHelper", scene);
        // The Collider2D box is the object's scale centred on its position, so the map covers
        // world x and y from -2 to 2. The main camera at the origin maps screen point 640 360 to
        // world 0 0, which lies inside it.
        map.transform.localScale = new Vector3(4, 4, 1);
        map.gameObject.AddComponent<Collider2D>();
        TappableSprite tappable = map.gameObject.AddComponent<TappableSprite>();
        tappable.cam = cam;
        tappable.map_info = map;
        button(make("ShowMap", scene), map.show_map);

        ShipWreck wreck = make("Wreck", scene).AddComponent<ShipWreck>();
        button(wreck.gameObject, () => master.add_items(wreck.take_items()));
        PirateBoat boat = make("Boat", scene).AddComponent<PirateBoat>();
        button(boat.gameObject, () => master.add_items(boat.take_items()));
        TreeObject tree = with_animator<TreeObject>("Tree", scene);
        button(tree.gameObject, () => master.search(tree));
        button(make("FellTree", scene), () => master.add_items(tree.get_falled_tree()));
        RiverElement river = make("River", scene).AddComponent<RiverElement>();
        button(river.gameObject, () => master.search(river));
        with_animator<Strauch>("Bush", scene);
        with_animator<Plantage>("Plantation", scene);

        // Activation wakes the root's components first, then each child in the order it was made.
        // Frame(0) then runs each Start, where GameMasterScript registers its time observers and
        // fills in the menu amounts. It also runs one Update with zero delta, so no island minute
        // passes.
        scene.SetActive(true);
        Engine.Frame(0);
    }

    static void Main()
    {
        build_island();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            // A line of fewer than two words is skipped whole: no frame runs and nothing is
            // printed.
            if (words.Length < 2)
                continue;
            // A click calls the listeners at once without running a frame, so its effects on
            // Update show only after a later tap or wait.
            if (words[0] == "click")
                click(words[1]);
            else if (words[0] == "tap" && words.Length == 3)
            {
                // Sets a mouse click for one frame. Frame clears the input afterwards, so only
                // that frame's Update sees the tap.
                Engine.SetInput(new Vector2(number(words[1]), number(words[2])), false);
                Engine.Frame(frame);
            }
            else if (words[0] == "wait")
            {
                // Frames run while the total waited is below the request. "wait 1" runs four
                // frames (at 0, 0.25, 0.5 and 0.75), "wait 0.1" still runs one, and "wait 0" runs
                // none.
                for (float waited = 0; waited < number(words[1]); waited += frame)
                    Engine.Frame(frame);
            }

            // NewScene sets LevelToLoad to -1. A request for level 0 ends the program, and one for
            // level 1 rebuilds the island, which sets it back to -1.
            if (Engine.LevelToLoad == 0)
                return;
            if (Engine.LevelToLoad == 1)
                build_island();
            // Prints each non-empty Text of an active object as "name: text", then the names of
            // the clips still playing.
            Console.WriteLine(string.Join(" | ", UnityEngine.Object.FindObjectsOfType<Text>().Where(t => t.text != "").Select(t => t.gameObject.name + ": " + t.text))
                + " || sounds: " + string.Join(", ", UnityEngine.Object.FindObjectsOfType<AudioSource>().Where(s => s.isPlaying).Select(s => s.clip.name)));
        }
    }

    /// <summary>Presses the named button if it is active and interactable.</summary>
    public static void click(string name)
    {
        // Find sees only active objects and takes the first one made with that name. A missing
        // object or a missing Button gives null.
        Button pressed = GameObject.Find(name)?.GetComponent<Button>();
        if (pressed != null && pressed.interactable)
            pressed.onClick.Invoke();
        else
            Console.WriteLine("no button " + name + " to press");
    }

    static float number(string word)
    {
        // Uses the invariant culture, so 0.5 reads the same under any locale. A malformed number
        // throws FormatException, which nothing here catches.
        return float.Parse(word, CultureInfo.InvariantCulture);
    }
}
