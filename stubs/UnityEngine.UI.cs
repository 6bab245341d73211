// A plain stand-in for Unity's UI, event and event-system types: only the members that src/ and the example call.
using UnityEngine.Events;

namespace UnityEngine.Events
{
    public class UnityEvent
    {
        Action listeners;

        public void AddListener(Action call) => listeners += call;

        public void Invoke() => listeners?.Invoke();
    }

    public class UnityEvent<T>
    {
        Action<T> listeners;

        public void AddListener(Action<T> call) => listeners += call;

        // Invokes the listeners only when the value changes.
        internal void Set(ref T field, T value)
        {
            if (!EqualityComparer<T>.Default.Equals(field, value))
            {
                field = value;
                listeners?.Invoke(value);
            }
        }
    }
}

namespace UnityEngine.UI
{
    public class Image : Component
    {
        public Color color = Color.white;
    }

    public class Text : Component
    {
        public string text;
    }

    public class Button : Component
    {
        public readonly UnityEvent onClick = new();
    }

    public class Toggle : Component
    {
        public readonly UnityEvent<bool> onValueChanged = new();
        bool on;

        public bool isOn { get => on; set => onValueChanged.Set(ref on, value); }
    }

    public class Slider : Component
    {
        public readonly UnityEvent<float> onValueChanged = new();
        float current;

        public float value { get => current; set => onValueChanged.Set(ref current, Math.Clamp(value, 0f, 1f)); }
    }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem : Component
    {
        public static EventSystem current;

        public EventSystem() => current = this;

        public GameObject currentSelectedGameObject { get; private set; }

        /// <summary>
        /// Only stores the selection; unlike Unity's EventSystem, it sends no select or deselect
        /// events.
        /// </summary>
        public void SetSelectedGameObject(GameObject selected) => currentSelectedGameObject = selected;
    }
}
