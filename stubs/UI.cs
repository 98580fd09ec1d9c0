// Stand-in for the Unity engine's UI components and events (UnityEngine.UI, UnityEngine.Events):
// plain state with only the members the game's scripts call; nothing is drawn.
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
        public Color color = new Color(0.2f, 0.2f, 0.2f);
        public int fontSize = 14;
    }

    public class Image : Behaviour
    {
        public Sprite sprite;
        public Color color = new Color(1f, 1f, 1f);
    }

    public class Button : Behaviour
    {
        public bool interactable = true;
        public UnityEvent onClick = new UnityEvent();

        internal override Component Clone()
        {
            Button copy = (Button)base.Clone();
            // Listeners added at runtime with AddListener are copied to the clone here, unlike
            // Unity, whose clones keep only listeners set up in the Inspector.
            copy.onClick = onClick.Copy();
            return copy;
        }
    }

    public class ScrollRect : Behaviour
    {
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        List<UnityAction> listeners = new List<UnityAction>();

        public void AddListener(UnityAction call)
        {
            listeners.Add(call);
        }

        public void Invoke()
        {
            foreach (UnityAction call in listeners.ToArray())
                call();
        }

        internal UnityEvent Copy()
        {
            UnityEvent copy = new UnityEvent();
            copy.listeners.AddRange(listeners);
            return copy;
        }
    }
}
