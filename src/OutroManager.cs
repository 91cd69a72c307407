/*
 * Outro screen whose child button stays disabled for three seconds after Awake and then returns to
 * scene 0 when pressed.
 */
using UnityEngine;

using UnityEngine.UI;

using SmartLocalization;

public class OutroManager : MonoBehaviour {

	void Awake () {
        GetComponentInChildren<Button>().interactable = false;
        Invoke("re_enable_button", 3);
    }

    public void done()
    {
        Application.LoadLevel(0);
    }

    void re_enable_button()
    {
        GetComponentInChildren<Button>().interactable = true;
    }

}
