// Stand-in for the Unity engine: UI parts and their events.
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);

    public class UnityEvent
    {
        List<UnityAction> calls = new List<UnityAction>();

        public void AddListener(UnityAction call)
        {
            calls.Add(call);
        }

        public void Invoke()
        {
            foreach (var c in calls.ToArray())
            {
                c();
            }
        }
    }

    public class UnityEvent<T0>
    {
        List<UnityAction<T0>> calls = new List<UnityAction<T0>>();

        public void AddListener(UnityAction<T0> call)
        {
            calls.Add(call);
        }

        public void Invoke(T0 arg0)
        {
            foreach (var c in calls.ToArray())
            {
                c(arg0);
            }
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
        public Color color = Color.black;
    }

    public class Button : Component
    {
        public UnityEvent onClick = new UnityEvent();

        internal override Component Copy()
        {
            var b = (Button)base.Copy();
            b.onClick = new UnityEvent();
            return b;
        }
    }

    public class Slider : Component
    {
        public UnityEvent<float> onValueChanged = new UnityEvent<float>();
        float v;

        public float value
        {
            get => v;
            set
            {
                // Unity's Slider clamps to its minimum and maximum (0 to 1 by default). This one
                // takes any value.
                if (v != value)
                {
                    v = value;
                    onValueChanged.Invoke(value);
                }
            }
        }
    }
}
