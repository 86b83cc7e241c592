// Stand-in for Unity's UI and event types (not Unity code): Text, Image, Button, Slider,
// Scrollbar and UnityEvent, with listeners a scene wires by target and method name.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Events;

namespace UnityEngine.Events
{
    /// <summary>
    /// UI components hold only data; UnityEvents call persistent listeners by name through
    /// Engine.Send, then runtime ones.
    /// </summary>
    public delegate void UnityAction();

    public class UnityEventBase
    {
        /// <summary>Listeners as a scene file keeps them: target object, method name, argument.</summary>
        public readonly List<(Object target, string method, object arg)> persistent = new List<(Object, string, object)>();
        protected readonly List<UnityAction> runtime = new List<UnityAction>();

        public void AddPersistent(Object target, string method, object arg = null) => persistent.Add((target, method, arg));
        public void AddListener(UnityAction call) => runtime.Add(call);
        public bool Calls(string typeAndMethod) => persistent.Any(p => p.target.GetType().Name + "." + p.method == typeAndMethod);

        protected void Fire()
        {
            foreach (var p in persistent.ToList())
                if (!(p.target is Component c) || !c.gameObject.destroyed) Engine.Send(p.target, p.method, p.arg);
            foreach (var call in runtime.ToList()) call();
        }
    }

    public class UnityEvent : UnityEventBase
    {
        public void Invoke() => Fire();
    }

    public class UnityEvent<T0> : UnityEventBase
    {
        /// <summary>
        /// Persistent listeners get their stored argument rather than arg0, unlike Unity's dynamic
        /// listeners.
        /// </summary>
        public void Invoke(T0 arg0) => Fire();
    }
}

namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public Color color = Color.white;
    }

    public class Text : Graphic
    {
        public string text = "";
    }

    public class Image : Graphic
    {
        public Sprite sprite;
    }

    public class Button : Behaviour
    {
        public class ButtonClickedEvent : UnityEvent { }
        public ButtonClickedEvent onClick = new ButtonClickedEvent();
    }

    public class Slider : Behaviour
    {
        public class SliderEvent : UnityEvent<float> { }
        public SliderEvent onValueChanged = new SliderEvent();
        public float minValue;
        public float maxValue = 1f;
        float current;

        public float value
        {
            get => current;
            set
            {
                float v = Math.Clamp(value, minValue, maxValue);
                if (v == current) return;
                current = v;
                onValueChanged.Invoke(v);
            }
        }
    }

    public class Scrollbar : Behaviour
    {
        public float value;
    }
}
