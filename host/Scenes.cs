// The scene builders: each creates the objects of one scene the way its Unity scene file would.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public static partial class Host
{
    /// <summary>
    /// Fills the name-to-builder tables; Resources.Load(path) reads the prefab table and calls the
    /// builder on every call, so each load of Prefab/Panel_LogText builds a new row.
    /// </summary>
    static void Scenes()
    {
        Engine.Scenes["01.Intro"] = Intro;
        Engine.Scenes["02.Menu"] = Menu;
        Engine.Scenes["00.Prologue"] = Story<Story1Controller>;
        // A chapter's name is its number padded to two digits, then Ch, then the plain number: 1
        // gives 01.Ch1 and 14 gives 14.Ch14. Chapters 1–7 use Story1Controller, 8–13 use
        // Story2Controller and 14–18 use Story3Controller.
        for (int ch = 1; ch <= 18; ch++)
            Engine.Scenes[ch.ToString("00") + ".Ch" + ch] = ch <= 7 ? Story<Story1Controller> : ch <= 13 ? Story<Story2Controller> : Story<Story3Controller>;
        Engine.Scenes["19.Epilogue"] = Story<Story3Controller>;
        Engine.Scenes["03.End"] = End;
        // Acts 1 to 10 give 01.Act1 to 10.Act10, and all of them share the Battle builder. These
        // keys differ from 01.Intro and 01.Ch1, so no entry overwrites another.
        for (int act = 1; act <= 10; act++) Engine.Scenes[act.ToString("00") + ".Act" + act] = Battle;
        Engine.Prefabs["Prefab/Panel_LogText"] = LogRow;
    }

    static void Intro()
    {
        var singleton = Obj("Singleton");
        singleton.Add<AudioSource>();
        singleton.Add<Singleton>();
        var intro = Controller<IntroController>();
        Fill(intro);
        // The intro clip lasts 2.5 and fires CallbackShowLoading at 2, before it ends. Animator
        // events go by SendMessage to their own object, so the event reaches the IntroController
        // there.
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
        // Part 1's 8 buttons match the eight scenes built with Story1Controller: 00.Prologue and
        // chapters 1–7. Part 2's 6 match chapters 8–13, and part 3's 6 match chapters 14–18 and
        // 19.Epilogue.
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
        // Both close objects call the same OnClickClose handler.
        Buttons(setting, new Dictionary<string, GameObject[]> { ["OnClickClose"] = new[] { setting.GO_Close, setting.GO_Close2 },
            ["OnClickMainMenu"] = new[] { setting.GO_Main } });
        // Each slider is bound to its handler by name, as a scene-file listener would be. The name
        // is looked up on the controller at run time and is not checked when the code compiles.
        setting.S_SoundVolume.onValueChanged.AddPersistent(setting, "Slider_SoundVolume");
        setting.S_MusicVolume.onValueChanged.AddPersistent(setting, "Slider_MusicVolume");
        setting.S_Vibration.onValueChanged.AddPersistent(setting, "Slider_Vibration");
    }

    /// <summary>A chapter list: chapter buttons and highlights start hidden, the list's Start shows them.</summary>
    static void Popup(MonoBehaviour part, int chapters)
    {
        // The counts size the GO_Button and GO_Selected arrays to the chapter number, and the
        // indexing below relies on those sizes.
        Fill(part, new Dictionary<string, object> { ["GO_Window"] = part.gameObject },
            new Dictionary<string, int> { ["GO_Button"] = chapters, ["GO_Selected"] = chapters });
        var chapterButtons = Field<GameObject[]>(part, "GO_Button");
        var on = new Dictionary<string, GameObject[]>();
        int i = 0;
        // Handlers are matched by name, and only methods declared by the part's own class count;
        // inherited ones do not. The i-th match in GetMethods order gets button i, so there must
        // be no more matches than chapters, or the index throws.
        foreach (var m in part.GetType().GetMethods())
            if (m.DeclaringType == part.GetType() && (m.Name.StartsWith("OnClickCh") || m.Name == "OnClickPrologue" || m.Name == "OnClickEpilogue"))
                on[m.Name] = new[] { chapterButtons[i++] };
        Buttons(part, on);
        foreach (var o in chapterButtons) o.SetActive(false);
        foreach (var o in Field<GameObject[]>(part, "GO_Selected")) o.SetActive(false);
    }

    /// <summary>A story scene: the controller with its title card, dialogue, log, portraits and
    /// effects, the sounds and the settings popup (and in part 2 the review popup).</summary>
    static void Story<T>() where T : MonoBehaviour, new()
    {
        Sounds();
        var story = Controller<T>();
        var setting = Controller<SettingController>();
        // Only Story2Controller scenes get a review popup. Elsewhere review stays null, and both
        // review steps below are skipped.
        var review = typeof(T) == typeof(Story2Controller) ? Controller<ReviewController>() : null;

        var cover = Obj("GO_CoverBackground", story.transform);
        var chapter = Obj("GO_CoverChapter", cover.transform);
        var chapterName = Obj("GO_CoverChapterName", cover.transform);
        var line = Obj("GO_CoverLine", cover.transform);
        var logScroll = Obj("GO_LogScroll", story.transform);
        // Txt_Chapter and Txt_ChapterName point to the same objects as GO_CoverChapter and
        // GO_CoverChapterName. GO_Content is made a child of the log scroll.
        var given = new Dictionary<string, object> { ["GO_Setting"] = setting.gameObject, ["GO_CoverBackground"] = cover,
            ["GO_CoverLine"] = line, ["GO_CoverChapter"] = chapter, ["GO_CoverChapterName"] = chapterName,
            ["Txt_Chapter"] = chapter, ["Txt_ChapterName"] = chapterName, ["GO_LogScroll"] = logScroll,
            ["GO_Content"] = Obj("GO_Content", logScroll.transform) };
        if (review != null) given["GO_Review"] = review.gameObject;
        foreach (var o in new[] { cover, line, chapter, chapterName, logScroll }) o.Add<Image>();
        Fill(story, given);
        Buttons(story);
        Setting(setting);
        if (review != null)
        {
            Fill(review, new Dictionary<string, object> { ["GO_Window"] = review.gameObject });
            Buttons(review);
            review.gameObject.SetActive(false);
        }

        // The cover's 1.5 tween calls CallbackCoverOff when it finishes. The loading tween loops,
        // and a looping DOTweenAnimation never completes, so it has no callback.
        Tween(cover, 1.5f, story, "CallbackCoverOff");
        Tween(Field<GameObject>(story, "GO_LogBackground"), 0.3f, story, "CallbackLogOn");
        Tween(Field<GameObject>(story, "GO_Loading"), 1f, loop: true);
        // Every public GameObject field of the controller is checked, and the name after its
        // three-character prefix decides its setup: GO_Shuriken gives Shuriken. A field name
        // shorter than three characters would throw.
        foreach (var f in typeof(T).GetFields())
        {
            if (f.FieldType != typeof(GameObject)) continue;
            var o = (GameObject)f.GetValue(story);
            string what = f.Name.Substring(3);
            // A GO_X field that has a matching Img_X field, or the shuriken, gets a 1 tween ending
            // in CallbackEnd and starts hidden.
            if (typeof(T).GetField("Img_" + what) != null || what == "Shuriken")
            {
                Tween(o, 1f, story, "CallbackEnd");
                o.SetActive(false);
            }
            if (what.StartsWith("Illur") || what == "BlackBackground" || what == "PopupBackground") o.SetActive(false);
        }
        var black = Field<GameObject>(story, "GO_BlackBackground").GetComponent<Image>();
        black.color = new Color(0f, 0f, 0f, 0f);

        var knifeEvade = Field<GameObject>(story, "GO_KnifeEvade");
        // Animator events are sent to the animated object itself. KnifeEvadeSound must therefore
        // sit on the knife object to receive PlaySoundEvade at 0.3 and SetFalseKnife at 0.8 of the
        // 1 clip.
        Fill(knifeEvade.Add<KnifeEvadeSound>());
        Animation(knifeEvade, 1f, (0.3f, "PlaySoundEvade"), (0.8f, "SetFalseKnife"));
        // The knife object starts hidden. The stub Animator resets its clip time in OnEnabled, so
        // each time the object is shown, both events play again.
        knifeEvade.SetActive(false);
        (typeof(T).GetField("PS_Rain")?.GetValue(story) as ParticleSystem)?.Play();
    }

    /// <summary>The log-row view: an object with two child Texts, talker and line.</summary>
    static GameObject LogRow()
    {
        var row = Engine.Asset("Panel_LogText");
        Engine.Asset("Txt_Talker", row).AddComponent<Text>();
        Engine.Asset("Txt_Talk", row).AddComponent<Text>();
        return row;
    }

    static void End()
    {
        var end = Controller<EndController>();
        Fill(end);
        // Each of the three parts gets its own 2 tween with CallbackShowEnd, so that callback can
        // arrive once per part.
        foreach (var part in new[] { end.GO_Part1, end.GO_Part2, end.GO_Part3 }) Tween(part, 2f, end, "CallbackShowEnd");
        Tween(end.GO_Continued, 1f, end, "CallbackComplete");
        Buttons(end);
    }

    /// <summary>A battle: the boss, the fight's controller with its bars, buttons, effects and
    /// their animations, the sounds, the settings popup and the tutorial popup.</summary>
    static void Battle()
    {
        Sounds();
        var enemy = Controller<Enemy>();
        var game = Controller<GameController>();
        var setting = Controller<SettingController>();
        var tutorial = Controller<TutorialController>();

        Fill(enemy, new Dictionary<string, object> { ["Img_Enemy"] = enemy.gameObject });
        Tween(enemy.gameObject, 1f, loop: true);
        Tween(enemy.gameObject, 2f, loop: true);
        // Both arrays are sized to 6, and the loop below needs indexes 0 to 5 in each: slider i is
        // moved under bar i.
        Fill(game, new Dictionary<string, object> { ["GO_Setting"] = setting.gameObject, ["GO_Tutorial"] = tutorial.gameObject },
            new Dictionary<string, int> { ["Sli_EHP"] = 6, ["GO_EHPBar"] = 6 });
        for (int i = 0; i < 6; i++) game.Sli_EHP[i].transform.SetParent(game.GO_EHPBar[i].transform);
        game.Sli_Groggy.maxValue = game.Sli_EGroggy.maxValue = 100;
        foreach (var o in new[] { game.GO_FacePrincess, game.GO_FaceEnemy, game.GO_AniFaceLight1, game.GO_AniFaceLight2 })
            o.transform.SetParent(game.GO_AniFace.transform);
        foreach (var o in new[] { game.GO_SkillBackground, game.GO_GroggyReady, game.GO_GroggyEReady, game.GO_Victory, game.GO_GameOver,
            game.GO_BtnNext, game.GO_BtnRetry, game.GO_BtnMainMenu, game.GO_GameStatus }) o.SetActive(false);
        Buttons(game, new Dictionary<string, GameObject[]> { ["OnClickUpButton"] = new[] { game.GO_ButtonUp },
            ["OnClickNext"] = new[] { game.GO_BtnNext, game.GO_Skip }, ["OnClickRetry"] = new[] { game.GO_BtnRetry },
            ["OnClickMainMenu"] = new[] { game.GO_BtnMainMenu } });

        Tween(game.GO_Action, 1f, game, "CallbackAction");
        Tween(game.GO_Miss, 0.5f, game, "CallbackMiss");
        Tween(game.GO_Damaged, 0.5f, game, "CallbackDisableDamaged");
        // Game over and victory share CallbackShowStatusButton and are told apart by the extra
        // argument: 0 for game over, 1 for victory.
        Tween(game.GO_GameOver, 1f, game, "CallbackShowStatusButton", 0);
        Tween(game.GO_Victory, 1f, game, "CallbackShowStatusButton", 1);
        // PrincessSkill goes on each animated object because Animator events reach only their own
        // object. The face gets EndSkillAnimation at the 1.5 end; the effect gets PlaySkillSound
        // at 0.1 and EndSkillEffect at 1.
        Fill(game.GO_FacePrincess.Add<PrincessSkill>());
        Animation(game.GO_FacePrincess, 1.5f, (1.5f, "EndSkillAnimation"));
        Fill(game.GO_SkillEffect.Add<PrincessSkill>());
        Animation(game.GO_SkillEffect, 1f, (0.1f, "PlaySkillSound"), (1f, "EndSkillEffect"));
        foreach (var effect in new[] { game.A_PunchREffect, game.A_PunchLEffect, game.A_PunchUEffect }) effect.length = 0.5f;

        Setting(setting);
        Fill(tutorial, new Dictionary<string, object> { ["GO_Window"] = tutorial.gameObject });
        Buttons(tutorial);
        tutorial.Txt_Tutorial1.transform.SetParent(tutorial.GO_Text1.transform);
        tutorial.Txt_Tutorial2.transform.SetParent(tutorial.GO_Text2.transform);
        tutorial.Txt_Tutorial3.transform.SetParent(tutorial.GO_Text3.transform);
    }
}
