/*
 * Zeroes the RectTransform offsets in Awake so the rect fills exactly its anchor area.
 */
using UnityEngine;

public class TransformCenterer : MonoBehaviour {

	// Use this for initialization
	 void Awake () {
        RectTransform rect = GetComponent<RectTransform>();
        Vector2 offsets = new Vector2(0,0);
        rect.offsetMax = offsets;
        rect.offsetMin = offsets;
    }
	
}
