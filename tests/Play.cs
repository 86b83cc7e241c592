using System;
using System.IO;
using System.Linq;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Runs a command script through the program's own command loop from 01.Intro, on fresh
/// prefs, and keeps what it printed.</summary>
public class Play
{
    public readonly string Output;

    public Play(string script, string lang = "en_US.UTF-8", int maxChapter = -1, Action prefs = null, bool fresh = true)
    {
        Environment.SetEnvironmentVariable("LANG", lang);
        if (fresh) PlayerPrefs.DeleteAll();
        if (maxChapter >= 0) ObscuredPrefs.SetInt("MaxChapter", maxChapter);
        prefs?.Invoke();
        PlayerPrefs.Save();
        var output = new StringWriter();
        Engine.Out = output;
        Host.Start();
        Host.Run(new StringReader(script.Replace(";", "\n")));
        Output = output.ToString();
    }

    /// <summary>The active object of that name.</summary>
    public static GameObject Find(string name) => All().FirstOrDefault(o => o.name == name && o.activeInHierarchy);

    public static GameObject Any(string name) => All().First(o => o.name == name);

    static System.Collections.Generic.IEnumerable<GameObject> All()
        => Engine.Roots.SelectMany(r => r.GetComponentsInChildren<Transform>()).Select(t => t.gameObject);

    public static T Get<T>() where T : Component
        => Engine.Roots.SelectMany(r => r.GetComponentsInChildren<T>()).First();

    public string[] Lines => Output.Split('\n', StringSplitOptions.RemoveEmptyEntries).Select(l => l.TrimEnd('\r')).ToArray();

    /// <summary>The lines appear in this order.</summary>
    public void Shows(params string[] expected)
    {
        int at = 0;
        foreach (var line in expected)
        {
            int found = Array.FindIndex(Lines, at, l => l.Trim() == line);
            Assert.True(found >= 0, "missing, in order: " + line + "\n" + Output);
            at = found + 1;
        }
    }
}
