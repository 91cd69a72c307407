// Stand-in for Unity's UI components (not the engine): a button's click list and a text's string.
using System;
using System.Collections.Generic;

namespace UnityEngine.UI
{
    public class Button : MonoBehaviour
    {
        public bool interactable = true;
        public ButtonClickedEvent onClick = new ButtonClickedEvent();

        public class ButtonClickedEvent
        {
            readonly List<Action> calls = new List<Action>();
            public void AddListener(Action call) => calls.Add(call);
            public void Invoke() { foreach (Action call in calls.ToArray()) call(); }
        }
    }

    public class Text : MonoBehaviour
    {
        public string text = "";
    }
}
