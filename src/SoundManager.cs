/*
 * Plays one-shot and ambient sounds from five AudioSources on this object, chosen by their
 * component order. The beach and river callbacks count overlapping zones, so nested or adjacent
 * colliders act as one region. While any beach zone is occupied, the beach sound re-triggers
 * itself on a timer. Update fades the river sound in or out every frame, following a flag that the
 * river callbacks set.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour {

    AudioSource beach_clip;
    AudioSource river_clip;
    AudioSource invention_clip;
    AudioSource wolf_clip;
    AudioSource button_klick2;

    int rivers_entered;
    int beaches_entered;

    bool fade_river_in;

    float max_river_vol;

    void Awake()
    {
        // At least five AudioSource components are needed, and their order on the object decides
        // which sound each field plays.
        AudioSource[] sources = GetComponents<AudioSource>();
        beach_clip = sources[0];
        river_clip = sources[1];
        invention_clip = sources[2];
        wolf_clip = sources[3];
        button_klick2 = sources[4];

        max_river_vol = river_clip.volume;
    }

	// Update is called once per frame
	void Update () {

        if (!fade_river_in)
            fade_out(river_clip);
        else
            fade_in(river_clip);
    }

    public void play_button_klick2()
    {
        button_klick2.Play();
    }

    public void play_invention()
    {
        invention_clip.Play();
    }

    public void play_wolf()
    {
        wolf_clip.Play();
    }

    public void beach_collider_entered()
    {
        beaches_entered++;
        if (beaches_entered == 1)
            start_beach_sound();
            

    }

    void start_beach_sound()
    {
        if (beaches_entered >= 1)
        {
            if (!beach_clip.isPlaying)
                beach_clip.Play();
            // With int arguments Random.Range excludes the upper bound, so the next check comes 6
            // to 9 seconds later.
            Invoke("start_beach_sound", UnityEngine.Random.Range(6, 10));
        }
    }

    public void beach_collider_exited()
    {
        beaches_entered--;
    }

    public void river_collider_entered()
    {
        
        rivers_entered++;
        if(rivers_entered == 1)
        {
            if (!river_clip.isPlaying)
            {
                river_clip.volume = 0f;
                river_clip.Play() ;
            }
            fade_river_in = true;
        }
       
        
    }

    public void river_collider_exited()
    {
        rivers_entered--;
        if (rivers_entered == 0)
            fade_river_in = false;
    }

    void fade_in(AudioSource source)
    {
        if(source.volume <= max_river_vol)
            source.volume = Mathf.Clamp(source.volume + (0.1f * Time.deltaTime * max_river_vol), 0, max_river_vol);
    }

    void fade_out(AudioSource source)
    {
        if (source.volume >= 0)
            source.volume = Mathf.Clamp(source.volume - (0.1f  * Time.deltaTime * max_river_vol), 0, max_river_vol);
    }
}
