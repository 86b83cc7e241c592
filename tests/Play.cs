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
    readonly StringWriter output = new StringWriter();
    public string Output => output.ToString();

    public Play(string script, string lang = "en_US.UTF-8", int maxChapter = -1, Action prefs = null, bool fresh = true)
    {
        Environment.SetEnvironmentVariable("LANG", lang);
        if (fresh) PlayerPrefs.DeleteAll();
        if (maxChapter >= 0) ObscuredPrefs.SetInt("MaxChapter", maxChapter);
        prefs?.Invoke();
        PlayerPrefs.Save();
        Engine.Out = output;
        Host.Start();
        Host.Run(new StringReader(script.Replace(";", "\n")));
    }

    /// <summary>From the menu's part list into a chapter, in the given mode (0 Easy, 1 Normal, 2 Hard).</summary>
    public static Play Chapter(int part, string button, int maxChapter, string lang = "en_US.UTF-8", int mode = 1, bool fresh = true, Action prefs = null)
        => new Play($"wait 4;tap MenuController.OnClickPart{part};tap Part{part}Controller.OnClick{button};tap Part{part}Controller.OnClickStart;wait 0.5",
            lang, maxChapter, () => { ObscuredPrefs.SetInt("Mode", mode); prefs?.Invoke(); }, fresh);

    public static void Run(string script)
    {
        foreach (var line in script.Split(';'))
            if (!Engine.Quit) Host.Command(line);
    }

    /// <summary>Taps until that many lines have been shown (log rows), waiting out each cue.</summary>
    public static void ShowLines(string controller, int lines)
    {
        for (int i = 0; LogRows < lines && i < 4 * lines; i++) Run("tap " + controller + ".OnClickScreen;wait 3.5");
        Assert.Equal(lines, LogRows);
    }

    public static int LogRows => Any("GO_Content").transform.childCount;

    public static string Text(string name) => Any(name).GetComponent<UnityEngine.UI.Text>().text;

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

    /// <summary>Fights as a player would until the result buttons show: blocks each wind-up on its
    /// side and counters, and on the princess's turn punches the side the boss does not guard.</summary>
    public static void Fight(int seconds = 300)
    {
        for (int i = 0; i < seconds * 10 && Find("GO_BtnNext") == null && Find("GO_BtnRetry") == null; i++)
        {
            string pose = Get<Enemy>().Img_Enemy.sprite?.name ?? "";
            if (pose.EndsWith("readyR")) Run("tap GameController.OnClickRightButton;wait 0.35;tap GameController.OnClickUpButton");
            else if (pose.EndsWith("readyL")) Run("tap GameController.OnClickLeftButton;wait 0.35;tap GameController.OnClickUpButton");
            else if (Find("GO_PrincessTurn") != null) Run(pose.EndsWith("shieldR") ? "tap GameController.OnClickLeftButton" : "tap GameController.OnClickRightButton");
            Run("wait 0.1");
        }
    }
}
