// Stand-in for Unity's UI package (UnityEngine.UI Text, Slider, Toggle, Button) and the
// UnityEngine.Events callbacks the scenes wire to them. Text changes are reported to the host.
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.Host;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);

    public class UnityEvent
    {
        readonly List<UnityAction> listeners = new List<UnityAction>();

        public void AddListener(UnityAction call) { listeners.Add(call); }

        public void Invoke()
        {
            foreach (UnityAction call in listeners.ToArray()) call();
        }
    }

    public class UnityEvent<T0>
    {
        readonly List<UnityAction<T0>> listeners = new List<UnityAction<T0>>();

        public void AddListener(UnityAction<T0> call) { listeners.Add(call); }

        public void Invoke(T0 arg0)
        {
            foreach (UnityAction<T0> call in listeners.ToArray()) call(arg0);
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        string textValue;

        public Color color = Color.white;

        public string text
        {
            get { return textValue; }
            set
            {
                if (textValue == value) return;
                textValue = value;
                Engine.TextChanged(this, value);
            }
        }
    }

    public class Button : Behaviour
    {
        public class ButtonClickedEvent : UnityEvent { }

        public ButtonClickedEvent onClick = new ButtonClickedEvent();
    }

    public class Slider : Behaviour
    {
        public class SliderEvent : UnityEvent<float> { }

        float valueField;

        public SliderEvent onValueChanged = new SliderEvent();

        // From 0 to 1, as the options' sliders are set up
        public float value
        {
            get { return valueField; }
            set
            {
                // Always clamped to 0 to 1, Unity's default range; this stub has no minValue,
                // maxValue or wholeNumbers rounding.
                float clamped = Mathf.Clamp(value, 0f, 1f);
                if (clamped == valueField) return;
                valueField = clamped;
                onValueChanged.Invoke(clamped);
            }
        }
    }

    public class Toggle : Behaviour
    {
        public class ToggleEvent : UnityEvent<bool> { }

        bool isOnField = true;

        public ToggleEvent onValueChanged = new ToggleEvent();

        public bool isOn
        {
            get { return isOnField; }
            set
            {
                if (isOnField == value) return;
                isOnField = value;
                onValueChanged.Invoke(value);
            }
        }
    }
}
