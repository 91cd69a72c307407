/*
 * Scales its sprite to twice the camera's visible height, with point filtering; for example,
 * orthographic size 5 and sprite height 2 give scale 10.
 */
using UnityEngine;

public class ResizeableSprite : MonoBehaviour {
    
    public Camera cam;

    void Start()
    {
        Resize();
    }

    void Resize(bool keepAspect = false)
    {
        var renderer = GetComponent("Renderer") as SpriteRenderer;
        if (renderer == null) return; // Sanity check

        renderer.sprite.texture.filterMode = FilterMode.Point;
        double spriteH = renderer.sprite.bounds.size.y;
        double gameH = cam.orthographicSize * 2.0;
        transform.localScale = (Vector2.one * (float)(gameH/spriteH)) * 2f;
    }

}
