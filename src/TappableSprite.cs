/*
 * Calls map_info.map_pressed when a touch begins, or the left mouse button goes down, over this
 * object's own 2D collider.
 */
using UnityEngine;

public class TappableSprite : MonoBehaviour {

    public Camera cam;
    public MapInfo map_info;

    void Update()
    {
        // Without a camera no screen point can be mapped into the world, so all input is ignored.
        if (cam == null)
            return;

        // Touch input
        for (var i = 0; i < Input.touchCount; ++i)
        {
            if (Input.GetTouch(i).phase == TouchPhase.Began)
            {
                Vector3 wp = cam.ScreenToWorldPoint(Input.GetTouch(i).position);
                Vector2 touchPos = new Vector2(wp.x, wp.y);

                // OverlapPoint returns only one collider, so a tap counts only when the returned
                // collider is this object's.
                Collider2D collider = Physics2D.OverlapPoint(touchPos);

                if (this.GetComponent<Collider2D>() == collider)
                {
                    map_info.map_pressed();
                }
            }
        }

        // Mouse input
        if (Input.GetMouseButtonDown(0))
        {
            Vector3 wp = cam.ScreenToWorldPoint(Input.mousePosition);
            Vector2 touchPos = new Vector2(wp.x, wp.y);

            Collider2D collider = Physics2D.OverlapPoint(touchPos);

            if (this.GetComponent<Collider2D>() == collider)
            {
                map_info.map_pressed();
            }
        }
    }
}
