/*
 * Plays the sound manager's button click on every click of the Button on the same object; the
 * manager is found by tag once in Awake.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Button))]
public class NormalButtonSound : MonoBehaviour
{

    private SoundManager sound_manager;

    void Awake()
    {
        sound_manager = GameObject.FindWithTag("SoundManager").GetComponent<SoundManager>();

        this.GetComponent<Button>().onClick.AddListener(() => {
            play_sound();
        });
    } 

    void play_sound()
    {
        sound_manager.play_button_klick2();
    }
    
}
