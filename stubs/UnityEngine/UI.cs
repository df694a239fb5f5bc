// Stand-in for the Unity engine (not Unity's code): UI events and widgets. Nothing is drawn;
// each widget keeps its value, and the host clicks, types and chooses through the same events
// that a player's input would fire.
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T>(T arg);

    public class UnityEvent
    {
        List<UnityAction> listeners = new List<UnityAction>();
        public void AddListener(UnityAction call) => listeners.Add(call);
        public void Invoke()
        {
            foreach (UnityAction call in listeners.ToArray()) call();
        }
    }

    public class UnityEvent<T>
    {
        List<UnityAction<T>> listeners = new List<UnityAction<T>>();
        public void AddListener(UnityAction<T> call) => listeners.Add(call);
        public void Invoke(T arg)
        {
            foreach (UnityAction<T> call in listeners.ToArray()) call(arg);
        }
    }
}

namespace UnityEngine.UI
{
    using UnityEngine.Events;

    public class Text : Behaviour
    {
        public string text = "";
        public override string ToString() => "Text: " + text;
    }

    public class Image : Behaviour
    {
        public Sprite sprite;
        public override string ToString() => "Image: " + sprite;
    }

    public class Button : Behaviour
    {
        public bool interactable = true;
        public UnityEvent onClick = new UnityEvent();
        public override string ToString() => "Button: " + (interactable ? "interactable" : "off");
    }

    public class InputField : Behaviour
    {
        public string text = "";
        public UnityEvent<string> onEndEdit = new UnityEvent<string>();
        public override string ToString() => "InputField: " + text;
    }

    // Setting a value in code fires onValueChanged only when it changes, as in Unity.
    public class ValueWidget<T> : Behaviour
    {
        T current;
        public UnityEvent<T> onValueChanged = new UnityEvent<T>();
        protected T Value
        {
            get => current;
            set
            {
                if (Equals(value, current)) return;
                current = value;
                onValueChanged.Invoke(value);
            }
        }
        public override string ToString() => GetType().Name + ": " + current;
    }

    public class Dropdown : ValueWidget<int>
    {
        public List<string> options = new List<string>();
        /// <summary>
        /// Any int is stored, even past the options; Unity clamps a Dropdown value to the option
        /// indices.
        /// </summary>
        public int value { get => Value; set => Value = value; }
        public void ClearOptions() => options.Clear();
        public void AddOptions(List<string> added) => options.AddRange(added);
        /// <summary>
        /// Does nothing here; in Unity it updates the caption to the chosen option.
        /// </summary>
        public void RefreshShownValue() { }
        public override string ToString() => "Dropdown: " + (Value < options.Count ? options[Value] : Value.ToString());
    }

    public class Toggle : ValueWidget<bool>
    {
        public bool isOn { get => Value; set => Value = value; }
    }

    public class Slider : ValueWidget<float>
    {
        /// <summary>
        /// No range and no clamping here; a Unity Slider clamps value between minValue and
        /// maxValue, 0 to 1 by default.
        /// </summary>
        public float value { get => Value; set => Value = value; }
    }
}
