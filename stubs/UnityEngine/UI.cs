// Stand-in for the Unity engine's UI (not Unity's code): texts, images, buttons and layout.
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text;
    }

    public class Image : Behaviour
    {
        public Sprite sprite;
    }

    public class Button : Behaviour
    {
        public bool interactable = true;
        public UnityEvent onClick = new UnityEvent();
    }

    public class GridLayoutGroup : Behaviour
    {
        public Vector2 spacing;
    }

    public class LayoutElement : Behaviour
    {
        /// <summary>
        /// Both preferred sizes start at 0 in this stub, unlike Unity's LayoutElement, where they
        /// start at -1, meaning unset.
        /// </summary>
        public float preferredWidth;
        public float preferredHeight;
    }
}

namespace UnityEngine
{
    public class Canvas : Behaviour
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

        // A new event with the same listeners, for a copied object.
        internal UnityEvent Copy()
        {
            return new UnityEvent { listeners = new List<UnityAction>(listeners) };
        }
    }
}
