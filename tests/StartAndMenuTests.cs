/*
 * Checks the first seconds of a run and the main menu. The intro leads to the menu and starts the
 * menu music only once. Titles follow the system language, the part buttons unlock by the stored
 * furthest chapter, and the exit paths quit. A locked part is detected through the "no button ...
 * on screen" line printed when a tap hits no active button.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class StartAndMenuTests
{
    [Fact]
    public void StartOpensTheIntroThenTheMenuWithoutRestartingTheMusic()
    {
        // look prints the current scene's objects, so the Part 1 label follows the menu
        // controller's name; a single "play Music/Menu" line shows the menu keeps the intro's
        // music instead of restarting it.
        var play = new Play("wait 4;look");
        play.Shows("scene 01.Intro", "play Music/Menu", "scene 02.Menu", "MenuController", "Txt_Part1 text \"Part 1\"");
        Assert.Single(play.Lines, "play Music/Menu");
    }

    [Theory]
    [InlineData("ko_KR.UTF-8", "GO_TitleK", "GO_SubjectK", "파트 1")]
    [InlineData("ja_JP.UTF-8", "GO_TitleJ", "GO_SubjectJ", "パート 1")]
    [InlineData("C", "GO_TitleE", "GO_SubjectE", "Part 1")]
    public void MenuShowsOnlyTheSystemLanguagesTitleAndItsSubtitleWhenTheAnimationReachesIt(string lang, string title, string subtitle, string part1)
    {
        // At 2.5 s the subtitle and GO_2 are still hidden; 1.5 s later, 4 s in all, exactly the
        // language's title and subtitle are active, and the C locale falls back to the English
        // set.
        new Play("wait 2.5", lang);
        Assert.Null(Play.Find(subtitle));
        Assert.Null(Play.Find("GO_2"));
        Host.Command("wait 1.5");
        var shown = new[] { "GO_TitleK", "GO_TitleJ", "GO_TitleE", "GO_SubjectK", "GO_SubjectJ", "GO_SubjectE" }.Where(n => Play.Find(n) != null);
        Assert.Equal(new[] { title, subtitle }.OrderBy(n => n), shown.OrderBy(n => n));
        Assert.NotNull(Play.Find("GO_2"));
        Assert.NotNull(Play.Find("GO_Copyright"));
        Assert.Equal(part1, Play.Find("Txt_Part1").GetComponent<Text>().text);
    }

    [Fact]
    public void PartsStayLockedBelowTheirChapter()
    {
        // At chapter 7 both Part 2 and Part 3 stay locked; chapter 8 opens Part 2 with a new
        // image, and chapter 14 opens Part 3.
        var play = new Play("wait 4;tap MenuController.OnClickPart2;tap MenuController.OnClickPart3", maxChapter: 7);
        play.Shows("no button MenuController.OnClickPart2 on screen", "no button MenuController.OnClickPart3 on screen");
        Assert.NotNull(Play.Find("GO_Lock2"));
    }

    [Fact]
    public void ChapterEightUnlocksPartTwoOnly()
    {
        var play = new Play("wait 4;tap MenuController.OnClickPart3;tap MenuController.OnClickPart2", maxChapter: 8);
        play.Shows("no button MenuController.OnClickPart3 on screen", "play Click");
        Assert.NotNull(Play.Find("Part2Controller"));
        Assert.Null(Play.Find("GO_Lock2"));
        Assert.NotNull(Play.Find("GO_Lock3"));
        Assert.Equal("Img_Main/UIMain_7", Play.Find("Img_Part2").GetComponent<Image>().sprite.name);
    }

    [Fact]
    public void ChapterFourteenUnlocksPartThree()
    {
        new Play("wait 4;tap MenuController.OnClickPart3", maxChapter: 14);
        Assert.NotNull(Play.Find("Part3Controller"));
        Assert.Null(Play.Find("GO_Lock3"));
        Assert.Equal("Img_Main/UIMain_8", Play.Find("Img_Part3").GetComponent<Image>().sprite.name);
    }

    [Fact]
    public void MoreGamesOpensTheDevelopersStorePage()
    {
        new Play("wait 4;tap MenuController.OnClickAdsList").Shows("play Click", "open https://play.google.com/store/apps/dev?id=DEVELOPER_ID");
    }

    [Theory]
    [InlineData("tap MenuController.OnClickExit")]
    [InlineData("key Escape")]
    public void ExitAndBackQuitTheGame(string command)
    {
        // The tap after the quit command checks that nothing more is printed once the game has
        // quit.
        var play = new Play("wait 4;" + command + ";tap MenuController.OnClickAdsList");
        Assert.Equal("quit", play.Lines.Last());
    }

    [Fact]
    public void BackDoesNotQuitWhileAPopupIsOpen()
    {
        // The first Escape closes the settings popup with the back sound instead of quitting; only
        // the second one, a second later, quits, and it quits just once.
        var play = new Play("wait 4;tap MenuController.OnClickSettings;key Escape;wait 1;key Escape");
        play.Shows("play Click", "play Back", "quit");
        Assert.Single(play.Lines, "quit");
    }
}
