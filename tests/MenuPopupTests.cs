/*
 * Drives the menu's settings, chapter-list, share and licence popups through scripted Play runs
 * and checks the objects, stored prefs and printed lines each one leaves behind. Each test builds
 * a Play, which restarts from the intro and by default clears all prefs. Passing fresh: false
 * keeps what an earlier run stored, so a second Play can read it back. Play.Find only sees active
 * objects, while Play.Any also reaches hidden ones, so a null Find means the object is hidden or
 * gone. The opening "wait 4" in each script lets the intro hand over to the menu before the first
 * tap.
 */
using System.Linq;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuPopupTests
{
    /// <summary>
    /// Both helpers go through Play.Any, so they read a label or slider even when its object is
    /// inactive, and they throw if no object has that name.
    /// </summary>
    static string Text(string name) => Play.Any(name).GetComponent<Text>().text;
    static float Slider(string name) => Play.Any(name).GetComponent<Slider>().value;

    [Fact]
    public void SettingsStoreTheSlidersAndANewRunShowsThem()
    {
        var play = new Play("wait 4;tap MenuController.OnClickSettings;wait 0.1");
        play.Shows("play Click");
        // Opened from the menu, the settings popup shows only its plain close button; the
        // main-menu and second close buttons appear when it is opened inside a story, as
        // Story1Tests checks.
        Assert.NotNull(Play.Find("GO_Close"));
        Assert.Null(Play.Find("GO_Main"));
        Assert.Null(Play.Find("GO_Close2"));
        // With prefs cleared, all three sliders start at full value.
        Assert.Equal(new[] { 1f, 1f, 1f }, new[] { Slider("S_SoundVolume"), Slider("S_MusicVolume"), Slider("S_Vibration") });

        // Each slide takes effect at once: sound 0.3 sets the listener volume, music 0.5 sets the
        // AudioSource on the Singleton object, and vibration 0 turns vibration off.
        foreach (var c in new[] { "slide SettingController.Slider_SoundVolume 0.3", "slide SettingController.Slider_MusicVolume 0.5", "slide SettingController.Slider_Vibration 0" })
            Host.Command(c);
        Assert.Equal(0.3f, AudioListener.volume);
        Assert.Equal(0.5f, Play.Any("Singleton").GetComponent<AudioSource>().volume);
        Assert.False(Singleton.instance.GetVibration());

        // Right after Close the popup is still in the hierarchy; only after a further 0.4 s has it
        // gone, so the close plays out over time before the object is removed.
        Host.Command("tap SettingController.OnClickClose");
        Assert.NotNull(Play.Find("SettingController"));
        Host.Command("wait 0.4");
        Assert.Null(Play.Find("SettingController"));
        Host.Run(new System.IO.StringReader(""));

        // fresh: false skips PlayerPrefs.DeleteAll, so the values slid above must come back from
        // storage into both the sliders and the music source on the new run.
        var again = new Play("wait 4;tap MenuController.OnClickSettings;wait 0.1", fresh: false);
        Assert.Equal(new[] { 0.3f, 0.5f, 0f }, new[] { Slider("S_SoundVolume"), Slider("S_MusicVolume"), Slider("S_Vibration") });
        Assert.Equal(0.5f, Play.Any("Singleton").GetComponent<AudioSource>().volume);
    }

    /// <summary>
    /// Korean and Japanese both change the settings label, but only Korean changes the chapter
    /// names; the Japanese chapter names equal the English ones.
    /// </summary>
    [Theory]
    [InlineData("ko_KR.UTF-8", "효과음 볼륨", "5 장. 여왕과 신하들 1", "8 장. 단검 마스터")]
    [InlineData("ja_JP.UTF-8", "効果音ボリューム", "Ch 5. Queen and Servants 1", "Ch 8. The Dagger Master")]
    [InlineData("en_US.UTF-8", "Sound Effect Volume", "Ch 5. Queen and Servants 1", "Ch 8. The Dagger Master")]
    public void PopupLabelsFollowTheLanguage(string lang, string sound, string chapter5, string chapter8)
    {
        // A single script opens and closes settings and the Part 1 list, then opens Part 2, all
        // under one LANG; maxChapter 8 is what makes the Part 2 button tappable.
        new Play("wait 4;tap MenuController.OnClickSettings;tap SettingController.OnClickClose;wait 0.5;tap MenuController.OnClickPart1;tap Part1Controller.OnClickClose;wait 0.5;tap MenuController.OnClickPart2;wait 0.1", lang, maxChapter: 8);
        Assert.Equal(sound, Text("Txt_SoundVolume"));
        Assert.Equal(chapter5, Text("Txt_Ch5"));
        Assert.Equal(chapter8, Text("Txt_Ch8"));
    }

    [Fact]
    public void ChapterListShowsReachedChaptersHighlightsOneAndStartsTheChosenOne()
    {
        // At maxChapter 2 only the buttons for chapters 0 to 2 are active, so the tap on chapter 3
        // prints a "no button" line instead of acting, and the furthest chapter reached, 2, starts
        // highlighted.
        var play = new Play("wait 4;tap MenuController.OnClickPart1;tap Part1Controller.OnClickCh3", maxChapter: 2);
        play.Shows("no button Part1Controller.OnClickCh3 on screen");
        Assert.Equal(new[] { "GO_Button[0]", "GO_Button[1]", "GO_Button[2]" },
            Enumerable.Range(0, 8).Select(i => Play.Find("GO_Button[" + i + "]")?.name).Where(n => n != null));
        Assert.NotNull(Play.Find("GO_Selected[2]"));

        // Choosing chapter 1 moves the highlight, so exactly one GO_Selected stays active.
        Host.Command("tap Part1Controller.OnClickCh1");
        Assert.Equal(new[] { "GO_Selected[1]" }, Enumerable.Range(0, 8).Select(i => Play.Find("GO_Selected[" + i + "]")?.name).Where(n => n != null));

        // A second run picks chapter 1 and starts it: the start sound plays, the menu music stops,
        // 01.Ch1 loads and the stage becomes 11, the chapter times ten plus one.
        var start = new Play("wait 4;tap MenuController.OnClickPart1;tap Part1Controller.OnClickCh1;tap Part1Controller.OnClickStart;wait 0.5", maxChapter: 2);
        start.Shows("play Play", "stop Music/Menu");
        Assert.Contains("scene 01.Ch1", start.Output);
        Assert.Equal(11, (int)Singleton.instance.GetStage());
    }

    [Fact]
    public void StartWithoutAChoiceTakesTheFurthestChapter()
    {
        // Start with no chapter tapped falls back to the highlighted furthest chapter; at
        // maxChapter 0 that is the prologue, which is stored as stage 0.
        var play = new Play("wait 4;tap MenuController.OnClickPart1;tap Part1Controller.OnClickStart;wait 0.5", maxChapter: 0);
        Assert.Contains("scene 00.Prologue", play.Output);
        Assert.Equal(0, (int)Singleton.instance.GetStage());
    }

    [Fact]
    public void PartTwoAndThreeListsStartTheirChapters()
    {
        // Each part list has its own controller; chapter 8 gives stage 81, and the epilogue,
        // reached at maxChapter 19, gives 191.
        var part2 = new Play("wait 4;tap MenuController.OnClickPart2;tap Part2Controller.OnClickCh8;tap Part2Controller.OnClickStart;wait 0.5", maxChapter: 13);
        Assert.Contains("scene 08.Ch8", part2.Output);
        Assert.Equal(81, (int)Singleton.instance.GetStage());

        var part3 = new Play("wait 4;tap MenuController.OnClickPart3;tap Part3Controller.OnClickEpilogue;tap Part3Controller.OnClickStart;wait 0.5", maxChapter: 19);
        Assert.Contains("scene 19.Epilogue", part3.Output);
        Assert.Equal(191, (int)Singleton.instance.GetStage());
    }

    [Fact]
    public void ModeChoiceShowsItsCheckMarkAndIsStored()
    {
        // Hard is stored as Mode 2, and after the list is closed and reopened only the third check
        // mark is shown.
        new Play("wait 4;tap MenuController.OnClickPart1;tap Part1Controller.OnClickHard;tap Part1Controller.OnClickClose;wait 0.5;tap MenuController.OnClickPart1");
        Assert.Equal(new[] { "GO_Check3" }, new[] { "GO_Check1", "GO_Check2", "GO_Check3" }.Where(n => Play.Find(n) != null));
        Assert.Equal(2, ObscuredPrefs.GetInt("Mode"));
    }

    [Theory]
    [InlineData("tap Part1Controller.OnClickClose")]
    [InlineData("key Escape")]
    public void CloseOrBackLeavesTheListWithoutLoading(string command)
    {
        // Whichever way the list is closed, the following Escape on the menu must quit; any "scene
        // 0" line other than the intro and the menu would mean a chapter had loaded.
        var play = new Play("wait 4;tap MenuController.OnClickPart1;" + command + ";wait 0.5;key Escape");
        Assert.DoesNotContain(play.Lines, l => l.StartsWith("scene 0") && l != "scene 01.Intro" && l != "scene 02.Menu");
        Assert.Equal("quit", play.Lines.Last());
    }

    [Fact]
    public void ShareStartsTheChooserWithTheTextAndStoreLink()
    {
        // Sharing plays the click, then starts an Android chooser with a plain-text SEND intent
        // that carries the game's title and the store link in the system language.
        new Play("wait 4;tap NativeShare.OnClickShare;wait 0.2", "ko_KR.UTF-8").Shows("play Click",
            "android startActivity chooser \"공유하기\": android.intent.action.SEND text/plain android.intent.extra.TEXT=\"근육공주2\" https://goo.gl/PLAY_STORE_LINK");
    }

    [Fact]
    public void LicenceCheckIsRefusedShowsExitAndAsksAgainNextStart()
    {
        // On a fresh run the licence check is made once during the intro-to-menu wait and is
        // refused, leaving the message, an exit button and a false flag in Singleton.
        var play = new Play("wait 4");
        Assert.Single(play.Lines, l => l.StartsWith("android NativeLVL.doCheck"));
        Assert.StartsWith("This app is piracy version", Text("Txt_LVL"));
        Assert.NotNull(Play.Find("GO_Button"));
        Assert.False(Singleton.instance.GetLVL());

        // The refusal is not stored: a second run with kept prefs calls the check again, and the
        // exit button quits.
        var again = new Play("wait 4;tap UnityLVL.OnClickExit", fresh: false);
        Assert.Single(again.Lines, l => l.StartsWith("android NativeLVL.doCheck"));
        Assert.Equal("quit", again.Lines.Last());
    }
}
