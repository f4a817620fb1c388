// Stand-in for the engine's UI, events, camera and canvas: the members the game calls.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Events;

namespace UnityEngine
{
    public class Sprite : Object { }

    public class Camera : Behaviour
    {
        /// <summary>The live, enabled camera on an object tagged "MainCamera".</summary>
        public static Camera main => Engine.SceneObjects().Where(g => g.activeInHierarchy && g.tag == "MainCamera")
            .Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);

        /// <summary>Screen and world coincide here: one to one.</summary>
        public Vector3 ScreenToWorldPoint(Vector3 position) => position;
    }

    public class Canvas : Behaviour
    {
        public Camera worldCamera;
    }

    public class ParticleSystem : Component { }
}

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        float fill = 1f;
        public Sprite sprite;
        public Color color = Color.white;

        /// <summary>Clamped to 0..1, as the engine does.</summary>
        public float fillAmount
        {
            get => fill;
            set => fill = Math.Clamp(value, 0f, 1f);
        }

        /// <summary>Sizes the image to its sprite; placeholder sprites have no size of their own.</summary>
        public void SetNativeSize() { }
    }

    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Button : Behaviour
    {
        public class ButtonClickedEvent : UnityEvent { }

        public ButtonClickedEvent onClick = new ButtonClickedEvent();
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        readonly List<(Object target, string method, object argument)> calls = new List<(Object, string, object)>();
        readonly List<UnityAction> listeners = new List<UnityAction>();

        public void AddListener(UnityAction call) => listeners.Add(call);

        /// <summary>A call stored with a target, a method name and an argument, as a scene stores it.</summary>
        public void AddPersistentListener(Object target, string methodName, object argument = null) =>
            calls.Add((target, methodName, argument));

        public void Invoke()
        {
            foreach ((Object target, string method, object argument) in calls.ToList())
                if (target != null) Engine.Call(target, method, argument);
            foreach (UnityAction listener in listeners.ToList())
            {
                try
                {
                    listener();
                }
                catch (Exception e)
                {
                    Engine.Report(e, "listener " + listener.Method.Name);
                }
            }
        }

        /// <summary>A copy whose calls and listeners point where remap sends their targets.</summary>
        internal UnityEvent Copy(Func<object, object> remap)
        {
            UnityEvent copy = (UnityEvent)Activator.CreateInstance(GetType());
            foreach ((Object target, string method, object argument) in calls)
                copy.calls.Add(((Object)remap(target), method, argument));
            foreach (UnityAction listener in listeners)
            {
                object target = remap(listener.Target);
                copy.listeners.Add(ReferenceEquals(target, listener.Target) ? listener
                    : (UnityAction)Delegate.CreateDelegate(typeof(UnityAction), target, listener.Method));
            }
            return copy;
        }
    }
}
