using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine stand-in is global state.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts an empty scene and points ES2 at a fresh folder; scenes are built inactive,
/// wired, then activated, as the engine loads them.
/// </summary>
public abstract class SceneTest
{
    protected SceneTest()
    {
        Engine.NewScene();
        Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "island-tests", Guid.NewGuid().ToString());
        GlobalInfo.load_existing = false;
    }

    /// <summary>A root object is made inactive; a child is placed under its parent.</summary>
    protected static GameObject make(string name, GameObject parent = null)
    {
        GameObject go = new GameObject(name);
        if (parent == null)
            go.SetActive(false);
        else
            go.transform.parent = parent.transform;
        return go;
    }

    /// <summary>The sound object: beach, river, invention, wolf and click sources, each a clip of a second.</summary>
    protected static SoundManager sounds(GameObject scene)
    {
        GameObject go = make("SoundObject", scene);
        go.tag = "SoundManager";
        foreach (string clip in new[] { "beach", "river", "invention", "wolf", "click" })
            go.AddComponent<AudioSource>().clip = AudioClip.Create(clip, 100, 1, 100, false);
        return go.AddComponent<SoundManager>();
    }

    /// <summary>The master with the sound object and an item menu holding one GUIItem a type.</summary>
    protected static GameMasterScript build_master(GameObject scene)
    {
        GameMasterScript master = make("GameMaster", scene).AddComponent<GameMasterScript>();
        master.sound_manager = sounds(scene);
        GameObject menu = make("ItemMenu", scene);
        foreach (ItemType type in Enum.GetValues(typeof(ItemType)))
        {
            GUIItem item = make(type.ToString(), menu).AddComponent<GUIItem>();
            item.type = type;
            item.amount_text = item.gameObject.AddComponent<Text>();
            item.selection_image = make("Selected", item.gameObject);
            item.selection_image.SetActive(false);
        }
        master.item_menu = menu.AddComponent<ItemMenuManager>();
        master.item_menu.game_master = master;
        return master;
    }

    protected static GUIItem gui(GameMasterScript master, ItemType type)
    {
        return master.item_menu.items.First(i => i.type == type);
    }

    protected static bool playing(SoundManager sounds, string clip)
    {
        return sounds.GetComponents<AudioSource>().Any(s => s.clip.name == clip && s.isPlaying);
    }
}
