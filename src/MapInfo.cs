/*
 * Toggles a map overlay. The object, map camera, container and helper button are shown together by
 * show_map, hidden together by map_pressed, and start hidden.
 */
using UnityEngine;

public class MapInfo : MonoBehaviour {

    public GameObject map_camera;
    public GameObject map_container;

    public GameMasterScript master;
    public GameObject helper_button;

    void Awake()
    {
        set_camera_viewport();
    }

    void Start()
    {
        this.gameObject.SetActive(false);
        map_camera.SetActive(false);
        map_container.SetActive(false);
        helper_button.SetActive(false);
    }

    void set_camera_viewport()
    {
        // Width is 0.75 divided by the aspect ratio, clamped to 0..1 and centred; at 16:9 (aspect
        // 1.78) it is about 0.42 wide from x 0.29, at y 0.3 with height 0.5.
        float aspect = (float)Screen.width / Screen.height;
        float original_height = 0.5f;
        float width_fraction = original_height / aspect * 1.5f;
        width_fraction = Mathf.Clamp01(width_fraction);

        map_camera.GetComponent<Camera>().rect = new Rect((1 - width_fraction) / 2, 0.3f, width_fraction, original_height);
    }

    public void show_map()
    {
        this.gameObject.SetActive(true);
        map_camera.SetActive(true);
        map_container.SetActive(true);
        helper_button.SetActive(true);
    }

    public void map_pressed()
    {
        this.gameObject.SetActive(false);
        map_camera.SetActive(false);
        map_container.SetActive(false);
        helper_button.SetActive(false);
    }

}
