// Stand-in for Unity's object model (not Unity code): GameObject, Component, Transform,
// Behaviour and MonoBehaviour with the members the game's scripts call.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Models scene objects as GameObjects with component lists and a Transform tree. Scene objects
    /// are registered in Engine's lists; assets are not. Activating, enabling, adding and
    /// instantiating go through Engine's Enable and Disable, except while a scene loads, when the
    /// loader enables everything afterwards.
    /// </summary>
    public class Object
    {
        public string name;

        public static void Destroy(Object obj)
        {
            // Destroying a component queues its whole GameObject in this stub, unlike Unity, which
            // removes only that component.
            var go = obj as GameObject ?? (obj as Component)?.gameObject;
            if (go != null) Engine.ToDestroy.Add(go);
        }

        public static void DontDestroyOnLoad(Object target)
        {
            var go = target as GameObject ?? (target as Component)?.gameObject;
            while (go.transform.parent != null) go = go.transform.parent.gameObject;
            go.keep = true;
        }

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            // The rotation is ignored in this stub, unlike Unity, which applies it.
            var copy = ((GameObject)original).Clone(null);
            copy.transform.localPosition = position;
            if (!Engine.Loading)
                foreach (var c in copy.GetComponentsInChildren<Component>())
                    if (c.gameObject.activeInHierarchy) Engine.Enable(c);
            return copy;
        }

        public override string ToString() => name;
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool active = true, keep, destroyed;
        public Transform transform { get; }
        public GameObject gameObject => this;

        public GameObject(string name) : this(name, true) { }

        internal GameObject(string name, bool inScene)
        {
            this.name = name;
            transform = new Transform();
            Attach(transform);
            if (inScene) Engine.Objects.Add(this);
        }

        void Attach(Component c)
        {
            c.gameObject = this;
            components.Add(c);
            if (Engine.Objects.Contains(this)) Engine.Components.Add(c);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T();
            Attach(c);
            if (!Engine.Loading && activeInHierarchy) Engine.Enable(c);
            return c;
        }

        public bool activeSelf => active;
        public bool activeInHierarchy => active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            if (value == active) return;
            bool was = activeInHierarchy;
            if (!value && was && !Engine.Loading) Walk(this, Engine.Disable, true);
            active = value;
            if (value && activeInHierarchy && !Engine.Loading) Walk(this, Engine.Enable, false);
        }

        static void Walk(GameObject o, Action<Component> act, bool stopping)
        {
            if (!o.active) return;
            if (stopping) foreach (var r in Engine.Routines) if (r.owner.gameObject == o) r.done = true;
            foreach (var c in o.components.ToList()) act(c);
            foreach (var child in o.transform.children.ToList()) Walk(child.gameObject, act, stopping);
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public T[] GetComponents<T>() => components.OfType<T>().ToArray();

        /// <summary>
        /// Components of inactive children are included here, unlike Unity's
        /// GetComponentsInChildren without includeInactive, which skips them.
        /// </summary>
        public T[] GetComponentsInChildren<T>()
        {
            var list = new List<T>(components.OfType<T>());
            foreach (var child in transform.children) list.AddRange(child.gameObject.GetComponentsInChildren<T>());
            return list.ToArray();
        }

        public void SendMessage(string methodName, object value = null)
        {
            bool found = false;
            foreach (var c in components.OfType<MonoBehaviour>().ToList()) found |= Engine.Send(c, methodName, value);
            if (!found) Engine.Print("error: SendMessage " + methodName + " has no receiver on " + name);
        }

        internal GameObject Clone(Transform parent)
        {
            var copy = new GameObject(name, true) { active = active };
            copy.transform.SetParent(parent, false);
            copy.transform.localPosition = transform.localPosition;
            copy.transform.localScale = transform.localScale;
            foreach (var c in components.Where(c => !(c is Transform))) copy.Attach(c.Copy());
            foreach (var child in transform.children) child.gameObject.Clone(copy.transform);
            return copy;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public T[] GetComponents<T>() => gameObject.GetComponents<T>();
        public T[] GetComponentsInChildren<T>() => gameObject.GetComponentsInChildren<T>();
        internal Component Copy() => (Component)MemberwiseClone();
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Vector3 localScale = Vector3.one;
        public Transform parent { get; private set; }
        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];

        public void SetParent(Transform p, bool worldPositionStays = true)
        {
            parent?.children.Remove(this);
            parent = p;
            p?.children.Add(this);
        }

        public void SetAsLastSibling()
        {
            if (parent == null) return;
            parent.children.Remove(this);
            parent.children.Add(this);
        }
    }

    public class Behaviour : Component
    {
        bool on = true;
        internal bool awoken;

        public bool enabled
        {
            get => on;
            set
            {
                if (on == value) return;
                if (!value && gameObject.activeInHierarchy && !Engine.Loading) Engine.Disable(this);
                on = value;
                if (value && gameObject.activeInHierarchy && !Engine.Loading) Engine.Enable(this);
            }
        }

        public bool isActiveAndEnabled => on && gameObject.activeInHierarchy;
        internal virtual void OnEnabled() { }
        internal virtual void OnDisabled() { }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public Coroutine StartCoroutine(string methodName, object value = null)
        {
            if (!gameObject.activeInHierarchy)
            {
                Engine.Print("error: coroutine " + methodName + " couldn't be started because " + gameObject.name + " is inactive");
                return null;
            }
            var m = Engine.Find(GetType(), methodName);
            var it = (System.Collections.IEnumerator)m.Invoke(this, m.GetParameters().Length == 0 ? null : new[] { value });
            var r = new Routine { owner = this, name = methodName, it = it };
            Engine.Routines.Add(r);
            r.Step();
            return new Coroutine();
        }

        public void StopCoroutine(string methodName)
        {
            foreach (var r in Engine.Routines) if (r.owner == this && r.name == methodName) r.done = true;
        }
    }

    public class ScriptableObject : Object { }

    public sealed class Coroutine { }

    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction { }

    public class AsyncOperation : YieldInstruction
    {
        public bool isDone { get; internal set; }
    }
}
