/*
 * Plays Part 3's story scenes through Story3Controller. It covers chapter 14's cover and its move
 * on to chapter 15, the log and settings popups, the epilogue's ending scene, and chapter 16's
 * rain, which stops in the chapter's second part after the fight.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using Xunit;

public class Story3Tests
{

    [Fact]
    public void ChapterFourteenShowsItsTitleAndLinesThenOpensChapterFifteen()
    {
        // Chapter 14 plays the Story2 music; after 77 rows one tap loads chapter 15, setting stage
        // 151 and the furthest chapter to 15.
        var play = Play.Chapter(3, "Ch14", 14, "ko_KR.UTF-8");
        play.Shows("scene 14.Ch14");
        Assert.Equal("14 장", Play.Text("GO_CoverChapter"));
        Assert.Equal("에릭 엘런", Play.Text("GO_CoverChapterName"));
        Play.Run("wait 3.5");
        Assert.Contains("play Music/Story2", play.Lines);
        Play.ShowLines("Story3Controller", 77);
        Assert.NotNull(Play.Find("GO_End"));
        Play.Run("tap Story3Controller.OnClickScreen;wait 0.1");
        play.Shows("stop Music/Story2", "scene 15.Ch15");
        Assert.Equal(151, (int)Singleton.instance.GetStage());
        Assert.Equal(15, (int)Singleton.instance.GetMaxChapter());
    }

    [Fact]
    public void LogAndSettingsWorkInPartThree()
    {
        var play = Play.Chapter(3, "Ch14", 14);
        Play.Run("wait 3.5");
        Play.ShowLines("Story3Controller", 2);
        Play.Run("tap Story3Controller.OnClickLog;tap Story3Controller.OnClickScreen");
        Assert.NotNull(Play.Find("GO_LogScroll"));
        Assert.Equal(2, Play.LogRows);
        // The story's own settings button also stops time and shows the second close button; after
        // closing, time runs again and the same screen tap adds the third row.
        Play.Run("tap Story3Controller.OnClickLog;tap Story3Controller.OnClickSettings;wait 0.1");
        Assert.Equal(0f, Time.timeScale);
        Assert.NotNull(Play.Find("GO_Close2"));
        Play.Run("tap SettingController.OnClickClose;wait 0.5;tap Story3Controller.OnClickScreen");
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal(3, Play.LogRows);
    }

    [Fact]
    public void TheEpilogueEndsInTheThirdEnding()
    {
        // The epilogue ends after 60 rows in the 03.End scene, with its GO_Part3 object active.
        var play = Play.Chapter(3, "Epilogue", 19);
        Play.Run("wait 3.5");
        Assert.Contains("play Music/Epilogue", play.Lines);
        Play.ShowLines("Story3Controller", 60);
        Play.Run("tap Story3Controller.OnClickScreen;wait 0.1");
        play.Shows("stop Music/Epilogue", "scene 03.End");
        Assert.NotNull(Play.Find("GO_Part3"));
    }

    [Fact]
    public void RainFallsInChapterSixteenUntilItsSecondPart()
    {
        // The particle system plays from the start of chapter 16. After the fight is won, 16.Ch16
        // loads again as stage 162 with chapter 17 unlocked, and the particles no longer play.
        var play = Play.Chapter(3, "Ch16", 16, mode: 0);
        Assert.True(Play.Get<ParticleSystem>().isPlaying);
        Play.Run("wait 2;tap Story3Controller.OnClickSkip;wait 0.1");
        Play.Fight();
        Play.Run("wait 0.6;tap GameController.OnClickNext;wait 0.1");
        play.Shows("scene 10.Act10", "play Music/Clear", "scene 16.Ch16");
        Assert.Equal(162, (int)Singleton.instance.GetStage());
        Assert.Equal(17, (int)Singleton.instance.GetMaxChapter());
        Assert.False(Play.Get<ParticleSystem>().isPlaying);
    }
}
