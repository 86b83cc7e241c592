/*
 * Checks the ending scene reached from the menu's part three epilogue: its part three art, a tap
 * that leaves only once the ending has finished, and Escape leaving at once.
 */
using Xunit;

public class EndTests
{
    const string Epilogue = "wait 4;tap MenuController.OnClickPart3;tap Part3Controller.OnClickEpilogue;tap Part3Controller.OnClickStart;wait 0.5;wait 2;tap Story3Controller.OnClickSkip";

    [Fact]
    public void EndingShowsItsPartThenReturnsToTheMenuOnATapOnceFinished()
    {
        var play = new Play(Epilogue + ";wait 0.1", maxChapter: 19);
        play.Shows("scene 03.End", "play Music/End");
        Assert.NotNull(Play.Find("GO_Background2"));
        Assert.NotNull(Play.Find("GO_Part3"));
        Assert.Null(Play.Find("GO_Background"));
        Assert.Null(Play.Find("GO_Part1"));
        Play.Run("wait 2.1");
        Assert.NotNull(Play.Find("GO_Continued"));
        // A tap 2.2 s in leaves the music playing; only a tap a second later stops it and opens
        // the menu.
        Play.Run("tap EndController.OnClickTouch;wait 0.1");
        Assert.DoesNotContain("stop Music/End", play.Output);
        Play.Run("wait 1;tap EndController.OnClickTouch;wait 0.1");
        play.Shows("scene 03.End", "stop Music/End", "scene 02.Menu");
    }

    [Fact]
    public void BackLeavesTheEndingAtOnce()
    {
        var play = new Play(Epilogue + ";wait 0.1;key Escape;wait 0.1", maxChapter: 19);
        play.Shows("scene 03.End", "stop Music/End", "scene 02.Menu");
    }
}
