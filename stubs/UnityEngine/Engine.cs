// Stand-in for the Unity engine's player loop (not Unity code): runs frames of 1/60 s, calls the
// scripts' messages by name, runs coroutines, loads scenes through the host's builders and prints
// what a player would see or hear.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    /// <summary>
    /// Drives the stub's world in frames of 1/60 s. Each Frame starts behaviours not yet started,
    /// runs the input action, sends Update, steps ready coroutines, advances animators and raises
    /// Ticked, then destroys queued objects and loads a pending scene once its frame is due.
    /// Loading a scene destroys every root not marked to keep, then runs the scene's builder with
    /// Loading set, which defers enabling. It then awakens and enables the new components. Messages
    /// are found by name through reflection and cached per type.
    /// </summary>
    public static class Engine
    {
        public static TextWriter Out = Console.Out;
        public static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action>();
        public static readonly Dictionary<string, Func<GameObject>> Prefabs = new Dictionary<string, Func<GameObject>>();
        public static event Action<float, float> Ticked;
        public static event Action Resetting;
        public static bool Quit;
        public static int FrameCount;
        public static string ActiveScene = "";

        internal static readonly List<GameObject> Objects = new List<GameObject>();
        internal static readonly List<Component> Components = new List<Component>();
        internal static readonly List<Routine> Routines = new List<Routine>();
        internal static readonly List<GameObject> ToDestroy = new List<GameObject>();
        internal static bool Loading, Escape;
        internal static string PendingScene;
        internal static int PendingDue;
        internal static readonly List<AsyncOperation> PendingOps = new List<AsyncOperation>();

        public static void Print(string line) => Out.WriteLine(line);

        /// <summary>An object that is an asset, not part of a scene: a prefab.</summary>
        public static GameObject Asset(string name, GameObject parent = null)
        {
            var o = new GameObject(name, false);
            o.transform.SetParent(parent?.transform, false);
            return o;
        }

        public static IEnumerable<GameObject> Roots => Objects.Where(o => o.transform.parent == null);

        public static void Reset()
        {
            Objects.Clear(); Components.Clear(); Routines.Clear(); ToDestroy.Clear(); PendingOps.Clear();
            PendingScene = null; Quit = false; Escape = false; FrameCount = 0; ActiveScene = "";
            Time.timeScale = 1f; Time.time = 0f;
            PlayerPrefs.Forget();
            Resetting?.Invoke();
        }

        /// <summary>Loads a scene at once: the start of the program.</summary>
        public static void LoadNow(string name)
        {
            PendingScene = name;
            LoadPending();
        }

        public static void PressEscape()
        {
            Escape = true;
            Frame();
            Escape = false;
        }

        /// <summary>One frame; the player's input, if any, is handled before the scripts' Update, as
        /// Unity's event system does.</summary>
        public static void Frame(Action input = null)
        {
            FrameCount++;
            float dt = 1f / 60f;
            Time.deltaTime = dt * Time.timeScale;
            Time.time += Time.deltaTime;

            // Behaviours enabled during a phase wait for the next frame's phase, as in Unity.
            foreach (var b in Components.OfType<MonoBehaviour>().Where(b => !b.started && b.isActiveAndEnabled).ToList())
                if (!b.started && b.isActiveAndEnabled && !b.gameObject.destroyed)
                {
                    b.started = true;
                    Send(b, "Start");
                }
            input?.Invoke();
            foreach (var b in Components.OfType<MonoBehaviour>().Where(b => b.started && b.isActiveAndEnabled).ToList())
                if (b.isActiveAndEnabled && !b.gameObject.destroyed)
                    Send(b, "Update");
            foreach (var r in Routines.ToList())
                if (!r.done && r.frame < FrameCount && r.Ready())
                    r.Step();
            Routines.RemoveAll(r => r.done);
            foreach (var a in Components.OfType<Animator>().ToList())
                if (a.isActiveAndEnabled && !a.gameObject.destroyed)
                    a.Advance(Time.deltaTime);
            Ticked?.Invoke(Time.deltaTime, dt);

            foreach (var o in ToDestroy.ToList()) DestroyNow(o);
            ToDestroy.Clear();
            if (PendingScene != null && FrameCount >= PendingDue) LoadPending();
        }

        static void LoadPending()
        {
            string name = PendingScene;
            PendingScene = null;
            if (!Scenes.TryGetValue(name, out var build))
            {
                Print("error: scene " + name + " couldn't be loaded: it is not in the build");
                return;
            }
            foreach (var o in Roots.Where(o => !o.keep).ToList()) DestroyNow(o);
            ActiveScene = name;
            Print("scene " + name);
            Loading = true;
            int first = Components.Count;
            try { build(); }
            finally { Loading = false; }
            foreach (var c in Components.Skip(first).ToList())
                if (c.gameObject.activeInHierarchy) Enable(c);
            foreach (var op in PendingOps) op.isDone = true;
            PendingOps.Clear();
        }

        internal static void Enable(Component c)
        {
            if (!(c is Behaviour b)) return;
            if (!b.awoken)
            {
                b.awoken = true;
                Send(b, "Awake");
            }
            if (b.enabled && b.gameObject.activeInHierarchy) { Send(b, "OnEnable"); b.OnEnabled(); }
        }

        internal static void Disable(Component c)
        {
            if (!(c is Behaviour b) || !b.awoken || !b.enabled) return;
            Send(b, "OnDisable");
            b.OnDisabled();
        }

        internal static void DestroyNow(GameObject o)
        {
            if (o.destroyed) return;
            foreach (var child in o.transform.children.ToList()) DestroyNow(child.gameObject);
            if (o.activeInHierarchy) foreach (var c in o.components.ToList()) Disable(c);
            foreach (var c in o.components.ToList())
                if (c is Behaviour b && b.awoken) Send(b, "OnDestroy");
            o.destroyed = true;
            o.transform.parent?.children.Remove(o.transform);
            Objects.Remove(o);
            Components.RemoveAll(c => c.gameObject == o);
            foreach (var r in Routines) if (r.owner.gameObject == o) r.done = true;
        }

        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        internal static MethodInfo Find(Type t, string name)
        {
            if (methods.TryGetValue((t, name), out var m)) return m;
            for (var k = t; k != null && m == null; k = k.BaseType)
                m = k.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(x => x.Name == name);
            return methods[(t, name)] = m;
        }

        /// <summary>Calls a message by name, as Unity does; false when the component has no such method.</summary>
        public static bool Send(object target, string name, object arg = null)
        {
            var m = Find(target.GetType(), name);
            if (m == null) return false;
            var ps = m.GetParameters();
            object[] args = ps.Length == 0 ? null : new[] { arg == null ? null : Convert.ChangeType(arg, ps[0].ParameterType) };
            try { m.Invoke(target, args); }
            catch (TargetInvocationException e) { Print("error: " + target.GetType().Name + "." + name + ": " + e.InnerException); }
            return true;
        }

        internal static void Pause()
        {
            foreach (var b in Components.OfType<MonoBehaviour>().ToList()) Send(b, "OnApplicationPause", true);
            PlayerPrefs.Save();
        }
    }

    internal class Routine
    {
        internal MonoBehaviour owner;
        internal string name;
        internal IEnumerator it;
        internal object wait;
        internal float until;
        internal int frame;
        internal bool done;

        internal bool Ready()
        {
            if (wait is WaitForSeconds) return Time.time + 1e-5f >= until;
            if (wait is AsyncOperation op) return op.isDone;
            // Any other yield, WaitForEndOfFrame included, resumes in the next frame's coroutine
            // phase in this stub, whereas Unity resumes WaitForEndOfFrame at the end of the same
            // frame.
            return true;
        }

        internal void Step()
        {
            frame = Engine.FrameCount;
            bool more;
            try { more = it.MoveNext(); }
            catch (Exception e) { Engine.Print("error: " + owner.GetType().Name + "." + name + ": " + e); more = false; }
            if (!more || owner.gameObject.destroyed) { done = true; return; }
            wait = it.Current;
            if (wait is WaitForSeconds w) until = Time.time + w.seconds;
        }
    }
}
