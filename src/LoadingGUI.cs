/*
 * Shows and hides its own object as a loading screen, hidden once Start runs.
 */
using UnityEngine;

public class LoadingGUI : MonoBehaviour {

	void Start () {
        this.gameObject.SetActive(false);
    }

    public void show_loading_screen()
    {
        this.gameObject.SetActive(true);
    }

    public void hide()
    {
        this.gameObject.SetActive(false);
    }
}
