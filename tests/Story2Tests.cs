/*
 * Plays Part 2's story scenes through Story2Controller. It covers a chapter's cover and lines, its
 * log and settings popups, the music hand-over after a fade in chapter 10, and the review prompt
 * that opens after chapter 11's second part. The chapter 11 path wins the battle in Easy mode with
 * Play.Fight before reading on. A second pass with kept prefs then shows what the first pass
 * stored.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using Xunit;

public class Story2Tests
{

    [Fact]
    public void ChapterEightShowsItsTitleAndLinesThenGoesThroughLoadingIntoItsFight()
    {
        // Mode 0 is Easy; at the start of chapter 8 no review prompt is open, and the cover shows
        // the chapter number and name in Korean.
        var play = Play.Chapter(2, "Ch8", 8, "ko_KR.UTF-8", 0);
        play.Shows("scene 08.Ch8");
        Assert.Null(Play.Find("ReviewController"));
        Assert.Equal("8 장", Play.Text("GO_CoverChapter"));
        Assert.Equal("단검 마스터", Play.Text("GO_CoverChapterName"));
        Play.Run("wait 3.5");
        Assert.Contains("play Music/Story", play.Lines);
        // After 62 rows the end marker shows, and the next tap goes through the loading screen to
        // the battle scene 05.Act5.
        Play.ShowLines("Story2Controller", 62);
        Assert.NotNull(Play.Find("GO_End"));
        Play.Run("tap Story2Controller.OnClickScreen");
        Assert.NotNull(Play.Find("GO_Loading"));
        Play.Run("wait 0.1");
        play.Shows("stop Music/Story", "scene 05.Act5");
    }

    [Fact]
    public void LogAndSettingsWorkInPartTwo()
    {
        var play = Play.Chapter(2, "Ch8", 8);
        Play.Run("wait 3.5");
        Play.ShowLines("Story2Controller", 2);
        // While the log is open a tap adds no row; after it closes, Escape opens settings and
        // stops time, and main menu returns to 02.Menu.
        Play.Run("tap Story2Controller.OnClickLog;tap Story2Controller.OnClickScreen");
        Assert.NotNull(Play.Find("GO_LogScroll"));
        Assert.Equal(2, Play.LogRows);
        Play.Run("tap Story2Controller.OnClickLog;key Escape;wait 0.1");
        Assert.Null(Play.Find("GO_LogScroll"));
        Assert.Equal(0f, Time.timeScale);
        Assert.NotNull(Play.Find("GO_Main"));
        Play.Run("tap SettingController.OnClickMainMenu;wait 0.5");
        play.Shows("stop Music/Story", "scene 02.Menu");
    }

    [Theory]
    [InlineData("tap Story2Controller.OnClickSkip;wait 3;tap Story2Controller.OnClickScreen;wait 3", "scene 11.Ch11", "play Music/Mystery")]
    [InlineData("key Escape;wait 0.5;tap SettingController.OnClickMainMenu;wait 3", "scene 02.Menu", "play Music/Menu")]
    public void MusicFadingOutInChapterTenLeavesTheNextScenesMusicPlayingAtItsVolume(string then, string scene, string music)
    {
        // Chapter 10 is read to 122 rows, and one more tap starts the music fade. Whether the run
        // then skips on to chapter 11 or returns to the menu, the next scene's music must be
        // playing at volume 1 on the Singleton's source.
        var play = Play.Chapter(2, "Ch10", 10);
        Play.ShowLines("Story2Controller", 361 - 239);
        Play.Run("tap Story2Controller.OnClickScreen;wait 0.2;" + then);
        play.Shows(scene, music);
        var source = Singleton.instance.GetComponent<AudioSource>();
        Assert.True(source.isPlaying);
        Assert.Equal(1f, source.volume);
    }

    /// <summary>Chapter 11's fight won, then its second part read to the last line.</summary>
    static Play ToTheEndOfChapterEleven(bool fresh)
    {
        // Skip jumps straight to the fight, and winning it then tapping Next sets stage 112,
        // chapter 11's second part, which is read for 79 rows.
        var play = Play.Chapter(2, "Ch11", 11, mode: 0, fresh: fresh);
        Play.Run("wait 2;tap Story2Controller.OnClickSkip;wait 0.1");
        Play.Fight();
        Play.Run("wait 0.6;tap GameController.OnClickNext;wait 0.1");
        Assert.Equal(112, (int)Singleton.instance.GetStage());
        Play.ShowLines("Story2Controller", 493 - 414);
        Play.Run("wait 0.1");
        return play;
    }

    [Fact]
    public void TheReviewPromptOpensOnceAtTheEndOfChapterElevenPartTwo()
    {
        // At the end the prompt stops time and stores Review as true; the review button opens the
        // market page and closes the prompt.
        var play = ToTheEndOfChapterEleven(true);
        Assert.Equal(0f, Time.timeScale);
        Assert.NotNull(Play.Find("ReviewController"));
        Assert.StartsWith("Thank you for enjoying", Play.Text("Txt_ReviewText"));
        Assert.True(ObscuredPrefs.GetBool("Review"));
        Play.Run("tap ReviewController.OnClickReview;wait 0.5");
        play.Shows("open market://details?id=com.example.app");
        Assert.Null(Play.Find("ReviewController"));
        Assert.Equal(1f, Time.timeScale);
        Host.Run(new System.IO.StringReader(""));

        // The second pass keeps prefs, so the stored Review flag stops the prompt from opening
        // again.
        ToTheEndOfChapterEleven(false);
        Assert.Equal(1f, Time.timeScale);
        Assert.Null(Play.Find("ReviewController"));
    }

    [Fact]
    public void CloseShutsTheReviewPromptAndTimeRunsAgain()
    {
        var play = ToTheEndOfChapterEleven(true);
        // Close shuts the prompt and lets time run again without opening the market page.
        Play.Run("tap ReviewController.OnClickClose;wait 0.5");
        Assert.Null(Play.Find("ReviewController"));
        Assert.Equal(1f, Time.timeScale);
        Assert.DoesNotContain("open market://details?id=com.example.app", play.Lines);
    }
}
