// Stand-in for Unity's UI (namespaces UnityEngine.UI and UnityEngine.Events): Image, Text and Button
// with the members src/ calls. Nothing is drawn; the host describes them in words.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    /// <summary>A button's wiring: the listeners the scene adds run on a press.</summary>
    public class UnityEvent
    {
        readonly List<Action> listeners = new List<Action>();
        public void AddListener(Action call) => listeners.Add(call);

        public void Invoke()
        {
            foreach (Action call in listeners) call();
        }
    }
}

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        float fill = 1;
        public Sprite sprite { get; set; }
        public Sprite overrideSprite { get; set; }
        public Color color { get; set; } = Color.white;

        /// <summary>Clamped to 0..1, as in Unity.</summary>
        public float fillAmount { get { return fill; } set { fill = Math.Clamp(value, 0f, 1f); } }
    }

    public class Text : Behaviour
    {
        public virtual string text { get; set; } = "";
    }

    public class Button : Behaviour
    {
        public Events.UnityEvent onClick { get; } = new Events.UnityEvent();
    }
}
