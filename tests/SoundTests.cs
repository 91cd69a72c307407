/*
 * Checks the sound manager on the island scene and two standalone sound components. start_sounds
 * builds the island, finds the manager, and adds a Player-tagged collider and a river trigger.
 * Tests then send trigger messages and advance frames to watch volumes and clips. The river source
 * is taken to be the manager's second AudioSource.
 */
using UnityEngine;
using Xunit;

public class SoundTests : SceneTest
{
    SoundManager sound;
    GameObject river;
    Collider2D player;

    void start_sounds()
    {
        island();
        sound = GameObject.Find("SoundObject").GetComponent<SoundManager>();
        player = new GameObject("Player").AddComponent<Collider2D>();
        player.tag = "Player";
        river = new GameObject("RiverTrigger");
        river.AddComponent<RiverSoundManager>();
    }

    AudioSource river_source() => sound.GetComponents<AudioSource>()[1];

    [Fact]
    public void sounds_play_for_beach_river_buttons_inventions_wolf_and_player()
    {
        start_sounds();
        GameObject player_audio = new GameObject("PlayerAudio");
        AudioSource source = player_audio.AddComponent<AudioSource>();
        PlayerAudioManager player_sounds = player_audio.AddComponent<PlayerAudioManager>();
        player_sounds.audio_clips = new[] { AudioClip.Create("step", 100, 1, 100, false), AudioClip.Create("chop", 100, 1, 100, false) };
        // The listener stays muted through the first half second and is at full volume by 0.75
        // seconds.
        Engine.Frame(0.25f);
        Engine.Frame(0.25f);
        Assert.Equal(0, AudioListener.volume);
        Engine.Frame(0.25f);
        Assert.Equal(1, AudioListener.volume);
        player_sounds.play_audio_file_number(1);
        Assert.True(source.isPlaying && source.clip.name == "chop");

        click("Wreck");
        sound.play_invention();
        sound.play_wolf();
        // The beach clip has stopped one second later and is playing again ten seconds in.
        sound.beach_collider_entered();
        Assert.True(playing("click") && playing("invention") && playing("wolf") && playing("beach"));
        Engine.Frame(1);
        Assert.False(playing("beach"));
        Engine.Frame(9);
        Assert.True(playing("beach"));

        // Five seconds inside the river trigger raise the river source to 0.5, and one second
        // after leaving it is at 0.4, so the volume moves 0.1 per second.
        river.SendMessage("OnTriggerEnter2D", player);
        Engine.Frame(5);
        Assert.Equal(0.5f, river_source().volume, 3);
        river.SendMessage("OnTriggerExit2D", player);
        Engine.Frame(1);
        Assert.Equal(0.4f, river_source().volume, 3);
    }

    [Fact]
    public void overlapping_colliders_are_counted_and_river_volume_stays_within_bounds()
    {
        start_sounds();
        // A collider without the Player tag does not start the river sound.
        river.SendMessage("OnTriggerEnter2D", new GameObject("Crab").AddComponent<Collider2D>());
        Assert.False(river_source().isPlaying);
        // Two enters and one exit leave one collider counted for each of the beach and the river.
        // The beach therefore keeps playing, and the river volume climbs to 1 and stays there over
        // 100 seconds.
        sound.beach_collider_entered();
        sound.beach_collider_entered();
        sound.beach_collider_exited();
        river.SendMessage("OnTriggerEnter2D", player);
        river.SendMessage("OnTriggerEnter2D", player);
        river.SendMessage("OnTriggerExit2D", player);
        Engine.Frame(2);
        Engine.Frame(98);
        Assert.True(playing("beach"));
        Assert.Equal(1f, river_source().volume);

        // The last exit empties the river count, and 100 seconds bring the volume down to 0
        // without going below it.
        river.SendMessage("OnTriggerExit2D", player);
        Engine.Frame(100);
        Assert.Equal(0f, river_source().volume);
    }

    [Fact]
    public void intro_thunder_starts_inactive_sounds_once_enabled_and_fades_out()
    {
        GameObject intro = make("Thunder");
        AudioSource fading = intro.AddComponent<AudioSource>();
        IntroThunderManager thunder = intro.AddComponent<IntroThunderManager>();
        thunder.thunder = AudioClip.Create("thunder", 300, 1, 100, false);
        // Activating the intro turns it off again during startup.
        intro.SetActive(true);
        Assert.False(intro.activeSelf);

        intro.SetActive(true);
        // play_thunder adds a second AudioSource, which plays the thunder clip.
        thunder.play_thunder();
        Assert.True(thunder.GetComponents<AudioSource>()[1].isPlaying);

        // stop_thunder removes that source and fades the first one by 0.5 per second; by the third
        // second the object has been destroyed.
        thunder.stop_thunder();
        Assert.Single(thunder.GetComponents<AudioSource>());
        Engine.Frame(1);
        Assert.Equal(0.5f, fading.volume);
        Engine.Frame(1);
        Engine.Frame(1);
        Assert.True(intro == null);
    }
}
