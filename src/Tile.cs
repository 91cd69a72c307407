/*
 * A map tile sprite that turns pixel offsets set in the inspector into world units, using its
 * sprite's pixels-per-unit ratio. It reports where a unit stands on the tile and where each edge
 * midpoint lies. It can also hide or show all of its renderers, recording that state in
 * is_enabled.
 */
using UnityEngine;

public class Tile : MonoBehaviour
{
    public float right_edge_pixel_distance;
    public float top_edge_pixel_distance;
    public float pixel2units;

    public bool is_flowable;

    public Vector2i center_pos_rel_to_pivot;
    public Vector2i top_left_edge_center;
    public Vector2i top_right_edge_center;
    public Vector2i bottom_left_edge_center;
    public Vector2i bottom_right_edge_center;

    public TileType tile_type;

    public bool is_enabled = true;

	// Use this for initialization
	void Awake () {
        Sprite s = gameObject.GetComponent<SpriteRenderer>().sprite;
        // Pixels per world unit, e.g. a sprite 128 pixels wide whose bounds are 1.28 units wide
        // gives 100.
        pixel2units = s.rect.width / s.bounds.size.x;

        // Converted in place, so these fields are entered in pixels and hold units after Awake.
        right_edge_pixel_distance /= pixel2units;
        top_edge_pixel_distance /= pixel2units;
    }

    public void make_dark()
    {
        is_enabled = false;
        // GetComponentsInChildren also returns this object's own renderer, so the tile itself is
        // hidden too.
        foreach (SpriteRenderer sr in GetComponentsInChildren<SpriteRenderer>())
        {
            sr.enabled = false;
        }
    }

    public void enlight()
    {
        is_enabled = true;

        foreach (SpriteRenderer sr in GetComponentsInChildren<SpriteRenderer>())
        {
            sr.enabled = true;
        }
    }

    public Vector3 get_edge_center(Vector2i side)
    {
        Vector3 ret = gameObject.transform.position;
        // Each axis direction picks one stored offset, e.g. (1,0) uses bottom_left_edge_center;
        // any other side returns the tile position unchanged.
        if (side.x == 1 && side.y == 0)
        {
            ret.x += bottom_left_edge_center.x / pixel2units;
            ret.y += bottom_left_edge_center.y / pixel2units;
        }
        else if (side.x == -1 && side.y == 0)
        {
            ret.x += top_right_edge_center.x / pixel2units;
            ret.y += top_right_edge_center.y / pixel2units;
        }
        else if (side.x == 0 && side.y == -1)
        {
            ret.x += top_left_edge_center.x / pixel2units;
            ret.y += top_left_edge_center.y / pixel2units;
        }
        else if (side.x == 0 && side.y == 1)
        {
            ret.x += bottom_right_edge_center.x / pixel2units;
            ret.y += bottom_right_edge_center.y / pixel2units;
        }

        return ret;
    }

    public Vector3 get_standing_center()
    {
        if (center_pos_rel_to_pivot == null)
            return gameObject.transform.position;

        Vector3 ret = gameObject.transform.position;
        return new Vector3(ret.x + center_pos_rel_to_pivot.x / pixel2units, 
                            ret.y + center_pos_rel_to_pivot.y / pixel2units, ret.z);
    }
}
