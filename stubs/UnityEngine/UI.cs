// Stand-in for Unity's UI package (UnityEngine.UI Button and Image) and UnityEngine.Events'
// UnityEvent, which a Button raises when it is tapped.
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        readonly List<UnityAction> m_listeners = new List<UnityAction>();
        public void AddListener(UnityAction p_action) => m_listeners.Add(p_action);
        public void RemoveListener(UnityAction p_action) => m_listeners.Remove(p_action);
        public void Invoke() { foreach (UnityAction action in m_listeners.ToArray()) action(); }
    }
}

namespace UnityEngine.UI
{
    public class Button : Behaviour
    {
        public Events.UnityEvent onClick = new Events.UnityEvent();
    }

    public class Image : Behaviour
    {
        public Sprite sprite;
        public Color color = Color.white;
    }
}
