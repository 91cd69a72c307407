/*
 * Tells the sound manager on SoundObject when a Player-tagged collider enters or leaves this
 * object's 2D trigger.
 */
using UnityEngine;

public class RiverSoundManager : MonoBehaviour {

    SoundManager sound_manager;

    void Awake()
    {
        sound_manager = GameObject.Find("SoundObject").GetComponent<SoundManager>();
    }

    void OnTriggerEnter2D(Collider2D collider)
    {
        if (collider.tag == "Player")
        {
            sound_manager.river_collider_entered();
        }
    }

    void OnTriggerExit2D(Collider2D collider)
    {
        if (collider.tag == "Player")
        {
            sound_manager.river_collider_exited();
        }
    }
}
