/*
 * Mutes all audio in Awake and restores full global volume half a second after Start.
 * play_audio_file_number stops the current clip and plays the clip at the given array index.
 */
using UnityEngine;
using System.Collections;

public class PlayerAudioManager : MonoBehaviour {

    public AudioClip[] audio_clips;

    AudioSource audio_source;

    void Awake()
    {
        AudioListener.volume = 0;
    }

	void Start () {
        audio_source = this.GetComponent<AudioSource>();
        StartCoroutine(enable_sound(0.5f));
    }

    public void play_audio_file_number(int number)
    {
        audio_source.Stop();
        audio_source.clip = audio_clips[number];
        audio_source.Play();
    }

    IEnumerator enable_sound(float time)
    {
        yield return new WaitForSeconds(time);
        AudioListener.volume = 1;
    }

}
