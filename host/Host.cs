// The start's command loop and the helpers its scene builders use to set up objects the way a
// Unity scene file would.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public static partial class Host
{
    /// <summary>A fresh engine that opens the first scene.</summary>
    public static void Start()
    {
        // Order matters: the engine is reset and the shared singleton cleared before Scenes() runs
        // and the intro loads, so each Start, which each Play in the tests calls, begins without
        // objects or an instance left from an earlier run.
        Engine.Reset();
        Singleton.instance = null;
        Scenes();
        Engine.LoadNow("01.Intro");
    }

    /// <summary>
    /// Feeds one line at a time to Command until the game quits or the reader returns null at end
    /// of input; only when input runs out first is Engine.Pause called.
    /// </summary>
    public static void Run(TextReader input)
    {
        string line;
        while (!Engine.Quit && (line = input.ReadLine()) != null) Command(line);
        if (!Engine.Quit) Engine.Pause();
    }

    public static void Command(string line)
    {
        // Splitting with RemoveEmptyEntries lets extra spaces between words pass, and a blank or
        // all-space line does nothing.
        var words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return;
        switch (words[0])
        {
            // Searches every root's hierarchy for the first active, enabled Button whose onClick
            // Calls the given name, such as "tap MenuController.OnClickPart1", and clicks it
            // inside one Engine.Frame.
            case "tap" when words.Length == 2:
                Engine.Frame(() =>
                {
                    var button = Engine.Roots.SelectMany(o => o.GetComponentsInChildren<Button>())
                        .FirstOrDefault(b => b.isActiveAndEnabled && b.onClick.Calls(words[1]));
                    if (button == null) Engine.Print("no button " + words[1] + " on screen");
                    else button.onClick.Invoke();
                });
                break;
            // The value is parsed with the invariant culture, so "slide X.Y 0.5" reads as one half
            // whatever LANG is set to; text that is not a number throws FormatException.
            case "slide" when words.Length == 3:
                Engine.Frame(() =>
                {
                    var slider = Engine.Roots.SelectMany(o => o.GetComponentsInChildren<Slider>())
                        .FirstOrDefault(s => s.isActiveAndEnabled && s.onValueChanged.Calls(words[1]));
                    if (slider == null) Engine.Print("no slider " + words[1] + " on screen");
                    else slider.value = float.Parse(words[2], CultureInfo.InvariantCulture);
                });
                break;
            // Only Escape is accepted, and any other key falls through to the usage message.
            case "key" when words.Length == 2 && words[1] == "Escape":
                Engine.PressEscape();
                break;
            case "wait" when words.Length == 2:
                // Seconds become frames at 60 per second, rounded: "wait 3.5" runs 210 frames and
                // "wait 0.35" runs 21, while zero or a negative value runs none.
                int frames = (int)Math.Round(double.Parse(words[1], CultureInfo.InvariantCulture) * 60);
                for (int i = 0; i < frames && !Engine.Quit; i++) Engine.Frame();
                break;
            case "look":
                foreach (var root in Engine.Roots.ToList()) Look(root, 0);
                break;
            // This also catches known commands with the wrong word count, such as "tap" with no
            // name.
            default:
                Engine.Print("unknown command: " + line.Trim() + " (tap Class.Method, slide Class.Method VALUE, key Escape, wait SECONDS, look)");
                break;
        }
    }

    /// <summary>
    /// Prints the tree depth-first, two spaces per level, with one line per object; an inactive
    /// object is skipped along with all its children, and newlines in Text are escaped so each
    /// object stays on one output line.
    /// </summary>
    static void Look(GameObject o, int depth)
    {
        if (!o.activeSelf) return;
        string line = new string(' ', depth * 2) + o.name;
        foreach (var c in o.GetComponents<Component>())
        {
            if (c is Text t) line += " text \"" + t.text.Replace("\n", "\\n") + "\"";
            if (c is Image i && i.sprite != null) line += " sprite " + i.sprite.name;
            if (c is Slider s) line += " value " + s.value.ToString(CultureInfo.InvariantCulture);
            if (c is Button b && !b.enabled) line += " (button off)";
            if (c is AudioSource a && a.isPlaying) line += " playing " + a.clip?.name + " volume " + a.volume.ToString(CultureInfo.InvariantCulture);
        }
        Engine.Print(line);
        for (int k = 0; k < o.transform.childCount; k++) Look(o.transform.GetChild(k).gameObject, depth + 1);
    }

    // ---- builder helpers ----

    static GameObject Obj(string name, Transform parent = null, bool active = true)
    {
        var o = new GameObject(name);
        // Passing false keeps local position values as they are, and a null parent leaves the
        // object at the root.
        o.transform.SetParent(parent, false);
        o.SetActive(active);
        return o;
    }

    static T Add<T>(this GameObject o) where T : Component, new() => o.AddComponent<T>();

    /// <summary>A controller on its own object.</summary>
    static T Controller<T>() where T : MonoBehaviour, new()
    {
        // The object is named after the controller type and gets an Image before the controller is
        // added.
        var o = Obj(typeof(T).Name);
        o.Add<Image>();
        return o.Add<T>();
    }

    /// <summary>Fills a controller's public fields as a scene file would: objects named after the
    /// field under the controller's object (a component field beside its GO_ object of the same
    /// name), arrays of the given sizes, controller fields pointing at the scene's one instance;
    /// given objects take the place of the field's own.</summary>
    static void Fill(MonoBehaviour c, Dictionary<string, object> given = null, Dictionary<string, int> sizes = null)
    {
        var fields = c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance);
        var made = new Dictionary<string, GameObject>();
        // GameObject fields are filled first so that made already holds each GO_ object when a
        // component field looks for an owner of the same suffix.
        foreach (var f in fields.OrderBy(f => f.FieldType == typeof(GameObject) ? 0 : 1))
        {
            if (given != null && given.TryGetValue(f.Name, out var value))
            {
                // A given GameObject for a component field stands for that component on it, found
                // or added by Part, and is recorded in made so later fields can attach to it.
                f.SetValue(c, value is GameObject g && f.FieldType != typeof(GameObject) ? Part(g, f.FieldType) : value);
                if (value is GameObject go) made[f.Name] = go;
                continue;
            }
            if (f.FieldType.IsArray)
            {
                // Array fields need an entry in sizes; with none, the lookup throws. Elements are
                // made under names such as "Img_Star[2]".
                int n = sizes[f.Name];
                var items = Array.CreateInstance(f.FieldType.GetElementType(), n);
                for (int i = 0; i < n; i++) items.SetValue(Make(c, f.Name + "[" + i + "]", f.FieldType.GetElementType(), made), i);
                f.SetValue(c, items);
            }
            else if (typeof(MonoBehaviour).IsAssignableFrom(f.FieldType))
                f.SetValue(c, Engine.Roots.SelectMany(o => o.GetComponentsInChildren<Component>()).First(x => f.FieldType.IsInstanceOfType(x)));
            else if (f.FieldType == typeof(GameObject))
                f.SetValue(c, made[f.Name] = (GameObject)Make(c, f.Name, typeof(GameObject), made));
            else if (typeof(Component).IsAssignableFrom(f.FieldType))
                f.SetValue(c, Make(c, f.Name, f.FieldType, made));
        }
    }

    static object Make(MonoBehaviour c, string name, Type type, Dictionary<string, GameObject> made)
    {
        // The suffix is everything after the first underscore, so "Img_Enemy" looks for
        // "GO_Enemy"; with no underscore IndexOf gives -1 and the whole name is used.
        string suffix = name.Substring(name.IndexOf('_') + 1);
        made.TryGetValue("GO_" + suffix, out var owner);
        if (type == typeof(GameObject))
        {
            var o = Obj(name, c.transform);
            o.Add<Image>();
            return o;
        }
        // Animator and ParticleSystem go directly on the owner; any other component gets its own
        // child named after the field, under the owner or else under the controller.
        if (owner != null && (type == typeof(Animator) || type == typeof(ParticleSystem))) return Part(owner, type);
        return Part(Obj(name, (owner ?? c.gameObject).transform), type);
    }

    /// <summary>The component of that type on the object, added when it has none.</summary>
    static object Part(GameObject o, Type type)
    {
        // Any existing component of that type or a subclass is reused; otherwise AddComponent<T>
        // is called by reflection because the type is only known at run time.
        var have = o.GetComponents<Component>().FirstOrDefault(type.IsInstanceOfType);
        if (have != null) return have;
        var add = typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(type);
        return add.Invoke(o, null);
    }

    /// <summary>Wires a button: the object (or, when absent, a new Btn_ child of the controller)
    /// gets a Button whose onClick calls the handler.</summary>
    static Button Wire(MonoBehaviour c, string method, GameObject on = null)
    {
        // With no object given, "OnClickStart" yields a child "Btn_Start"; an existing Button on
        // the object is reused, so each call adds one more persistent listener.
        on ??= Obj("Btn_" + method.Replace("OnClick", ""), c.transform);
        var button = on.GetComponent<Button>() ?? on.Add<Button>();
        button.onClick.AddPersistent(c, method);
        return button;
    }

    /// <summary>Every OnClick handler of the controller, on the objects given for some of them.</summary>
    static void Buttons(MonoBehaviour c, Dictionary<string, GameObject[]> on = null)
    {
        // Only public instance methods declared on the controller's own type count, not inherited
        // ones.
        foreach (var m in c.GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
            if (m.Name.StartsWith("OnClick"))
            {
                var buttons = on != null && on.TryGetValue(m.Name, out var objects) ? objects.Select(o => Wire(c, m.Name, o)).ToList()
                    : new List<Button> { Wire(c, m.Name) };
                // Substring(7) drops "OnClick", so "OnClickStart" looks up field "Txt_Start"; when
                // it holds a Text, the label moves under the first button, otherwise nothing
                // moves.
                var label = c.GetType().GetField("Txt_" + m.Name.Substring(7))?.GetValue(c) as Text;
                label?.transform.SetParent(buttons[0].transform);
            }
    }

    /// <summary>
    /// A missing field makes GetField return null and the call throw, and a value of another type
    /// throws on the cast.
    /// </summary>
    static T Field<T>(object c, string name) => (T)c.GetType().GetField(name).GetValue(c);

    /// <summary>A DOTweenAnimation of that duration whose onComplete calls the method.</summary>
    static DG.Tweening.DOTweenAnimation Tween(GameObject o, float duration, Component target = null, string method = null, object arg = null, bool loop = false)
    {
        // Each call adds a new DOTweenAnimation, and onComplete is wired only when a method name
        // is given.
        var a = o.Add<DG.Tweening.DOTweenAnimation>();
        a.duration = duration;
        a.loop = loop;
        if (method != null) a.onComplete.AddPersistent(target, method, arg);
        return a;
    }

    /// <summary>An Animator with a clip of that length and its events (time, method).</summary>
    static Animator Animation(GameObject o, float length, params (float, string)[] events)
    {
        // The Animator is reused, so a later call replaces the length and appends its events to
        // the earlier ones, each with a null argument.
        var a = o.GetComponent<Animator>() ?? o.Add<Animator>();
        a.length = length;
        foreach (var (time, method) in events) a.events.Add((time, method, null));
        return a;
    }

    /// <summary>SoundsController with one AudioSource a field, clips named after the fields.</summary>
    static SoundsController Sounds()
    {
        var sounds = Controller<SoundsController>();
        // One AudioSource is added per private instance AudioSource field, its clip named by the
        // field name without its first three characters.
        foreach (var f in typeof(SoundsController).GetFields(BindingFlags.NonPublic | BindingFlags.Instance).Where(f => f.FieldType == typeof(AudioSource)))
            sounds.gameObject.Add<AudioSource>().clip = new AudioClip { name = f.Name.Substring(3) };
        return sounds;
    }
}
