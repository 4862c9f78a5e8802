// Stand-in for Unity's UI (UnityEngine.UI) and its events (UnityEngine.Events): the parts the
// scripts set and read. Nothing is drawn; a click is the host calling onClick.Invoke().
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public delegate void UnityAction<T0>(T0 arg0);

    public abstract class UnityEventBase
    {
    }

    public class UnityEvent : UnityEventBase
    {
        private readonly List<UnityAction> listeners = new List<UnityAction>();

        public void AddListener(UnityAction call)
        {
            listeners.Add(call);
        }

        public void Invoke()
        {
            foreach (UnityAction listener in listeners.ToArray())
                listener();
        }
    }

    public class UnityEvent<T0> : UnityEventBase
    {
        private readonly List<UnityAction<T0>> listeners = new List<UnityAction<T0>>();

        public void AddListener(UnityAction<T0> call)
        {
            listeners.Add(call);
        }

        public void Invoke(T0 arg0)
        {
            foreach (UnityAction<T0> listener in listeners.ToArray())
                listener(arg0);
        }
    }
}

namespace UnityEngine.UI
{
    using UnityEngine.Events;

    public class Graphic : MonoBehaviour
    {
        public Color color { get; set; } = Color.white;
    }

    public class Text : Graphic
    {
        public string text { get; set; } = "";
    }

    public class Image : Graphic
    {
    }

    public class Selectable : MonoBehaviour
    {
        public bool interactable { get; set; } = true;
    }

    public class Button : Selectable
    {
        public UnityEvent onClick { get; private set; } = new UnityEvent();
    }

    public class Slider : Selectable
    {
        private float sliderValue;

        public UnityEvent<float> onValueChanged { get; private set; } = new UnityEvent<float>();

        /// <summary>
        /// Setting a new value calls the onValueChanged listeners, as in Unity.
        /// </summary>
        public float value
        {
            get { return sliderValue; }
            set
            {
                if (sliderValue == value)
                    return;
                sliderValue = value;
                onValueChanged.Invoke(value);
            }
        }
    }

    /// <summary>
    /// Stand-in for UI Extensions' outline effect, a visual effect: it only holds its colour.
    /// </summary>
    public class NicerOutline : MonoBehaviour
    {
        public Color effectColor { get; set; }
    }
}
