/*
 * Both methods set GlobalInfo.load_existing before loading a scene: true with a loading screen for
 * scene 1, false for scene 0.
 */
using UnityEngine;

public class RestartDayManager : MonoBehaviour {

    public LoadingGUI loading_gui;

	void Start () {
        this.gameObject.SetActive(false);
    }

    public void restart_day()
    {
        loading_gui.show_loading_screen();
        GlobalInfo.load_existing = true;
        Application.LoadLevel(1);
    }

    public void show_main_menu()
    {
        GlobalInfo.load_existing = false;
        Application.LoadLevel(0);
    }

}
