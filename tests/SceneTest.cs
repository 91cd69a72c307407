using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine stand-in is global state.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts an empty scene and points ES2 at a fresh folder. The island scene is the one
/// the start builds; smaller scenes are built inactive, wired, then activated.
/// </summary>
public abstract class SceneTest
{
    protected SceneTest()
    {
        Engine.NewScene();
        Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "island-tests", Path.GetRandomFileName());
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

    protected static GameMasterScript island()
    {
        Program.build_island();
        return Object.FindObjectsOfType<GameMasterScript>()[0];
    }

    protected static void click(string name) => Program.click(name);

    protected static string text(string name) => GameObject.Find(name).GetComponent<Text>().text;

    protected static bool playing(string clip) => Object.FindObjectsOfType<AudioSource>().Any(s => s.isPlaying && s.clip.name == clip);
}
