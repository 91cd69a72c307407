/*
 * Plays a one-shot thunder clip through an AudioSource it adds to itself. stop_thunder removes
 * that source, then fades out the volume of the AudioSource found on the object and destroys the
 * object.
 */
using UnityEngine;

public class IntroThunderManager : MonoBehaviour {

    public AudioClip thunder;
    AudioSource thunder_source;
    bool fade_out = false;

	void Awake () {
        thunder_source = gameObject.AddComponent<AudioSource>();
        thunder_source.playOnAwake = false;
        thunder_source.loop = false;
        thunder_source.clip = thunder;
        // The object starts inactive, so Update and the fade do nothing until other code activates
        // it.
        this.gameObject.SetActive(false);
    }
	
    void Update()
    {
        if (fade_out)
        {
            if (this.GetComponent<AudioSource>().volume > 0.0f)
            {
                // Volume drops by 0.5 per second, so a volume of 1 reaches 0 after about two
                // seconds.
                float volume = this.GetComponent<AudioSource>().volume - (Time.deltaTime * 0.5f);
                volume = Mathf.Clamp01(volume);
                this.GetComponent<AudioSource>().volume = volume;
            }
            else
            {
                Destroy(this.gameObject);
            }
        }
    }

    public void play_thunder()
    {
        if (thunder_source != null)
            thunder_source.Play();
    }

    public void stop_thunder()
    {
        Destroy(thunder_source);
        fade_out = true;
    }

}
