/*
 * Opens and closes a panel through the Animator bool "IsOpen", turning CanvasGroup input on only
 * while open.
 */
using UnityEngine;

public class Menu : MonoBehaviour
{
    private Animator _animator;
    private CanvasGroup _canvasGroup;

    public bool isOpen
    {
        // Needs Awake to have cached _animator first.
        get { return _animator.GetBool("IsOpen"); }
        set
        {
            _animator.SetBool("IsOpen", value);
            if (value)
            {
                _canvasGroup.interactable = _canvasGroup.blocksRaycasts = true;
            }
            else
                _canvasGroup.interactable = _canvasGroup.blocksRaycasts = false;
        }
    }

    void Awake()
    {
        _animator = GetComponent<Animator>();
        _canvasGroup = GetComponent<CanvasGroup>();

        // Zero offsets put the rect's edges on its anchors before the menu starts closed.
        var rect = GetComponent<RectTransform>();
        var val = new Vector2(0, 0);
        rect.offsetMax = val;
        rect.offsetMin = val;

        isOpen = false;
    }
}
