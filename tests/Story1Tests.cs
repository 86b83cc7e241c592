/*
 * Plays Part 1's story scenes, driven by taps on Story1Controller. It checks the title cover, the
 * log rows that count the lines shown, portraits, sounds, skipping, the log and settings popups,
 * and where each chapter's end leads. Play.Chapter opens a chapter from the part list. The 3.5 s
 * wait lets the cover pass before the first line, and ShowLines taps with 3.5 s gaps until the
 * wanted row count is reached.
 */
using UnityEngine;
using Xunit;

public class Story1Tests
{
    const string Screen = "tap Story1Controller.OnClickScreen";

    static Play Chapter(string button, int maxChapter, string lang = "en_US.UTF-8") => Play.Chapter(1, button, maxChapter, lang);

    [Fact]
    public void PrologueShowsItsTitleLinesPortraitsAndSoundsThenOpensChapterOne()
    {
        // The prologue at maxChapter 0 in Korean shows its chapter title on the cover, and its
        // music starts only once the cover has gone after 3.5 s.
        var play = Chapter("Prologue", 0, "ko_KR.UTF-8");
        play.Shows("scene 00.Prologue");
        Assert.Equal("프롤로그", Play.Text("GO_CoverChapter"));
        Assert.DoesNotContain("play Music/Prologue", play.Output);

        Play.Run("wait 3.5");
        Assert.Contains("play Music/Prologue", play.Output);
        Assert.Null(Play.Find("GO_CoverBackground"));
        Assert.Equal(1, Play.LogRows);
        Assert.NotNull(Play.Find("GO_Next"));
        Assert.Null(Play.Find("GO_Talker"));

        Play.ShowLines("Story1Controller", 3);
        // After row 3, two quick taps leave four rows, with a portrait appearing between them; a
        // tap made after a 1.5 s wait then adds the fifth row.
        Play.Run(Screen);
        Assert.NotNull(Play.Find("GO_Sima"));
        Play.Run(Screen);
        Assert.Equal(4, Play.LogRows);
        Play.Run("wait 1.5;" + Screen);
        Assert.Equal(5, Play.LogRows);

        Play.ShowLines("Story1Controller", 6);
        Assert.NotNull(Play.Find("GO_Rachel"));
        Play.ShowLines("Story1Controller", 19);
        Assert.NotNull(Play.Find("GO_Liam"));
        Assert.DoesNotContain("play CloseDoor", play.Output);
        // The door sound first plays somewhere between rows 19 and 48.
        Play.ShowLines("Story1Controller", 48);
        Assert.Contains("play CloseDoor", play.Output);

        // At row 93 the last line is reached and the end marker replaces the next marker; one more
        // tap leaves the prologue for chapter 1, raising the furthest chapter to 1 and setting
        // stage 11.
        Play.ShowLines("Story1Controller", 93);
        Assert.NotNull(Play.Find("GO_End"));
        Assert.Null(Play.Find("GO_Next"));
        Play.Run(Screen);
        play.Shows("stop Music/Prologue", "scene 01.Ch1");
        Assert.Equal(1, (int)Singleton.instance.GetMaxChapter());
        Assert.Equal(11, (int)Singleton.instance.GetStage());
    }

    [Fact]
    public void AFirstPartBeforeAFightEndsThroughTheLoadingScreenInItsBattle()
    {
        // Chapter 1's first part ends in a loading screen, and 0.1 s later the story music stops
        // and the battle scene 01.Act1 loads.
        var play = Chapter("Ch1", 1);
        Assert.Equal("Chapter 1", Play.Text("GO_CoverChapter"));
        Play.Run("wait 3.5");
        Play.ShowLines("Story1Controller", 89);
        Play.Run(Screen);
        Assert.NotNull(Play.Find("GO_Loading"));
        Play.Run("wait 0.1");
        play.Shows("play Music/Story", "stop Music/Story", "scene 01.Act1");
    }

    [Fact]
    public void LogListsTheLinesShownAndHoldsTheStoryWhileOpen()
    {
        Chapter("Prologue", 0);
        Play.Run("wait 3.5");
        Play.ShowLines("Story1Controller", 3);
        // Opening the log slides its scroll to x 0 and lists the three rows shown; screen taps add
        // no row while the log is open, and once it is closed the same tap adds the fourth.
        Play.Run("tap Story1Controller.OnClickLog;wait 0.5");
        Assert.NotNull(Play.Find("GO_LogScroll"));
        Assert.Equal(0f, Play.Any("GO_LogScroll").transform.localPosition.x);
        Assert.Equal(3, Play.Find("GO_Content").transform.childCount);
        Play.Run(Screen);
        Assert.Equal(3, Play.LogRows);
        Play.Run("tap Story1Controller.OnClickLog;" + Screen);
        Assert.Null(Play.Find("GO_LogScroll"));
        Assert.Equal(4, Play.LogRows);
    }

    /// <summary>
    /// Each row gives the part, the chapter button, the stored furthest chapter, the scene that
    /// skip loads, the stage set and the furthest chapter afterwards. Skipping into the next
    /// chapter raises the furthest chapter: chapter 3 goes to 04.Ch4 with stage 41 and 4 stored.
    /// Skipping into a fight such as 01.Act1 leaves it at 1. Chapter 13 goes to 03.End with 14
    /// stored.
    /// </summary>
    [Theory]
    [InlineData(1, "Prologue", 0, "01.Ch1", 11, 1)]
    [InlineData(1, "Ch3", 3, "04.Ch4", 41, 4)]
    [InlineData(1, "Ch1", 1, "01.Act1", 11, 1)]
    [InlineData(2, "Ch10", 10, "11.Ch11", 111, 11)]
    [InlineData(2, "Ch9", 9, "06.Act6", 91, 9)]
    [InlineData(2, "Ch13", 13, "03.End", 131, 14)]
    [InlineData(3, "Ch15", 15, "09.Act9", 151, 15)]
    [InlineData(3, "Ch17", 17, "18.Ch18", 181, 18)]
    [InlineData(3, "Ch18", 18, "19.Epilogue", 191, 19)]
    public void SkipGoesWhereTheEndOfThePartGoes(int part, string button, int maxChapter, string scene, int stage, int maxAfter)
    {
        var play = Play.Chapter(part, button, maxChapter);
        Play.Run("wait 2;tap Story" + part + "Controller.OnClickSkip;wait 0.1");
        Assert.Contains("scene " + scene, play.Lines);
        Assert.Equal(stage, (int)Singleton.instance.GetStage());
        Assert.Equal(maxAfter, (int)Singleton.instance.GetMaxChapter());
        // Only the end scene reached from Part 2 is checked for its GO_Part2 object.
        if (scene == "03.End") Assert.NotNull(Play.Find("GO_Part2"));
    }

    [Fact]
    public void SettingsPauseTheStoryAndMainReturnsToTheMenu()
    {
        var play = Chapter("Prologue", 0);
        // Escape in a story opens the settings popup with time stopped, showing its main-menu and
        // second close buttons in place of the menu's close button.
        Play.Run("wait 4;key Escape;wait 0.1");
        Assert.Equal(0f, Time.timeScale);
        Assert.NotNull(Play.Find("GO_Main"));
        Assert.NotNull(Play.Find("GO_Close2"));
        Assert.Null(Play.Find("GO_Close"));
        Play.Run("tap SettingController.OnClickClose;wait 0.5");
        Assert.Equal(1f, Time.timeScale);
        Assert.Null(Play.Find("SettingController"));

        // The story's settings button reopens the popup; main menu then stops the chapter music,
        // loads 02.Menu and leaves time running again.
        Play.Run("tap Story1Controller.OnClickSettings;wait 0.5");
        Assert.NotNull(Play.Find("SettingController"));
        Play.Run("tap SettingController.OnClickMainMenu;wait 0.5");
        play.Shows("stop Music/Prologue", "scene 02.Menu");
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void ChapterThreesSecondBackgroundReplacesTheFirstWhenItHasFadedIn()
    {
        Chapter("Ch3", 3);
        Play.Run("wait 3.5");
        // Seventy-three rows into chapter 3, the second background has replaced the first, which
        // is no longer active.
        Play.ShowLines("Story1Controller", 474 - 401);
        Assert.Null(Play.Find("GO_Background1"));
        Assert.NotNull(Play.Find("GO_Background2"));
    }
}
