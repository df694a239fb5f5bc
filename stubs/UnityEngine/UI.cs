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
    public class Dropdown : Behaviour
    {
        int current;
        public List<string> options = new List<string>();
        public UnityEvent<int> onValueChanged = new UnityEvent<int>();
        public int value
        {
            get => current;
            set
            {
                if (value == current) return;
                current = value;
                onValueChanged.Invoke(value);
            }
        }
        public void ClearOptions() => options.Clear();
        public void AddOptions(List<string> added) => options.AddRange(added);
        public void RefreshShownValue() { }
        public override string ToString() => "Dropdown: " + (current < options.Count ? options[current] : current.ToString());
    }

    public class Toggle : Behaviour
    {
        bool on;
        public UnityEvent<bool> onValueChanged = new UnityEvent<bool>();
        public bool isOn
        {
            get => on;
            set
            {
                if (value == on) return;
                on = value;
                onValueChanged.Invoke(value);
            }
        }
        public override string ToString() => "Toggle: " + (on ? "on" : "off");
    }

    public class Slider : Behaviour
    {
        float current;
        public UnityEvent<float> onValueChanged = new UnityEvent<float>();
        public float value
        {
            get => current;
            set
            {
                if (value == current) return;
                current = value;
                onValueChanged.Invoke(value);
            }
        }
        public override string ToString() => "Slider: " + current;
    }
}
