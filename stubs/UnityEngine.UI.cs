// Stand-in for Unity's UI: not Unity, only the UnityEngine.UI members the game's scripts call.
using System;
using System.Collections.Generic;

namespace UnityEngine.UI
{
    public class Button : Behaviour
    {
        public readonly ClickEvent onClick = new ClickEvent();
        /// <summary>
        /// Unity's Button.image returns the target graphic as an Image; this stub looks up an Image
        /// component instead.
        /// </summary>
        public Image image => GetComponent<Image>();

        public class ClickEvent
        {
            private readonly List<Action> listeners = new List<Action>();
            public void AddListener(Action listener) { listeners.Add(listener); }
            public void Invoke() { foreach (var listener in listeners.ToArray()) listener(); }
        }
    }

    public class Image : Behaviour
    {
        public Sprite sprite;
    }

    public class Text : Behaviour
    {
        public string text = "";
    }
}
