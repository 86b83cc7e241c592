// The scene builders: each creates the objects of one scene the way its Unity scene file would.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public static partial class Host
{
    static void Scenes()
    {
        Engine.Scenes["01.Intro"] = Intro;
        Engine.Scenes["02.Menu"] = Menu;
    }

    static void Intro()
    {
        var singleton = Obj("Singleton");
        singleton.Add<AudioSource>();
        singleton.Add<Singleton>();
        var intro = Controller<IntroController>();
        Fill(intro);
        Animation(intro.gameObject, 2.5f, (2f, "CallbackShowLoading"));
    }

    static void Menu()
    {
        var sounds = Sounds();
        var menu = Controller<MenuController>();
        var setting = Controller<SettingController>();
        var part1 = Controller<Part1Controller>();
        var part2 = Controller<Part2Controller>();
        var part3 = Controller<Part3Controller>();
        var share = Controller<NativeShare>();
        var lvl = Controller<UnityLVL>();

        Fill(menu, new Dictionary<string, object> { ["GO_Setting"] = setting.gameObject,
            ["GO_ListPart1"] = part1.gameObject, ["GO_ListPart2"] = part2.gameObject, ["GO_ListPart3"] = part3.gameObject });
        Buttons(menu, new Dictionary<string, GameObject[]> { ["OnClickPart2"] = new[] { menu.Btn_Part2.gameObject },
            ["OnClickPart3"] = new[] { menu.Btn_Part3.gameObject } });
        Animation(menu.gameObject, 2f, (1f, "CallbackShowOnSubTitle"), (1.5f, "CallbackShowCopryright"));

        Setting(setting);
        Popup(part1, 8);
        Popup(part2, 6);
        Popup(part3, 6);
        Fill(share);
        Buttons(share);
        Fill(lvl);
        Buttons(lvl, new Dictionary<string, GameObject[]> { ["OnClickExit"] = new[] { lvl.GO_Button } });
        lvl.Txt_LVL.transform.SetParent(lvl.GO_Window.transform);
        lvl.Txt_Exit.transform.SetParent(lvl.GO_Button.transform);
    }

    static void Setting(SettingController setting)
    {
        Fill(setting, new Dictionary<string, object> { ["GO_Window"] = setting.gameObject });
        Buttons(setting, new Dictionary<string, GameObject[]> { ["OnClickClose"] = new[] { setting.GO_Close, setting.GO_Close2 },
            ["OnClickMainMenu"] = new[] { setting.GO_Main } });
        setting.S_SoundVolume.onValueChanged.AddPersistent(setting, "Slider_SoundVolume");
        setting.S_MusicVolume.onValueChanged.AddPersistent(setting, "Slider_MusicVolume");
        setting.S_Vibration.onValueChanged.AddPersistent(setting, "Slider_Vibration");
    }

    /// <summary>A chapter list: chapter buttons and highlights start hidden, the list's Start shows them.</summary>
    static void Popup(MonoBehaviour part, int chapters)
    {
        Fill(part, new Dictionary<string, object> { ["GO_Window"] = part.gameObject },
            new Dictionary<string, int> { ["GO_Button"] = chapters, ["GO_Selected"] = chapters });
        var chapterButtons = Field<GameObject[]>(part, "GO_Button");
        var on = new Dictionary<string, GameObject[]>();
        int i = 0;
        foreach (var m in part.GetType().GetMethods())
            if (m.DeclaringType == part.GetType() && (m.Name.StartsWith("OnClickCh") || m.Name == "OnClickPrologue" || m.Name == "OnClickEpilogue"))
                on[m.Name] = new[] { chapterButtons[i++] };
        Buttons(part, on);
        foreach (var o in chapterButtons) o.SetActive(false);
        foreach (var o in Field<GameObject[]>(part, "GO_Selected")) o.SetActive(false);
    }
}
