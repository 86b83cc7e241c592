/*
 * Plays boss fights end to end through the Play driver: Battle sets preferences, opens a chapter,
 * skips its story into the battle and seeds the random generator. Each test then drives taps, keys
 * and waits in game seconds, and checks slider values, the enemy's sprite name, objects found by
 * name and the printed lines for sounds, scenes and vibration.
 */
using System.Linq;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class BattleTests
{
    /// <summary>From the chapter list into the chapter, then Skip into its battle.</summary>
    static Play Battle(int part, string chapter, int maxChapter, int mode = 1, bool first = false, bool vibration = true)
    {
        var play = Play.Chapter(part, chapter, maxChapter, mode: mode, prefs: () =>
        {
            ObscuredPrefs.SetBool("First", first);
            ObscuredPrefs.SetBool("Vibration", vibration);
        });
        Play.Run($"wait 2;tap Story{part}Controller.OnClickSkip;wait 0.1");
        Random.InitState(7);
        return play;
    }

    /// <summary>
    /// With Battle's default mode 1 the player starts at 350 HP; the theory's rows expect 400 for
    /// mode 0 and 300 for mode 2.
    /// </summary>
    static float Value(string slider) => Play.Any(slider).GetComponent<Slider>().value;
    static string Pose => Play.Get<Enemy>().Img_Enemy.sprite.name;

    /// <summary>
    /// Polls in 0.1 s steps, at most 1500 of them or 150 s of game time, then asserts, so a
    /// condition that never holds fails instead of hanging.
    /// </summary>
    static void WaitFor(System.Func<bool> condition)
    {
        for (int i = 0; i < 1500 && !condition(); i++) Play.Run("wait 0.1");
        Assert.True(condition());
    }

    /// <summary>
    /// Each row gives part, chapter, highest unlocked chapter, mode, scene, enemy sprite folder,
    /// battle music, player HP and the enemy's bars from index 0; the second row expects six bars,
    /// the last at 120.
    /// </summary>
    [Theory]
    [InlineData(1, "Ch1", 1, 0, "01.Act1", "Img_Enemy1/", "play Music/Battle1", 400, new[] { 240f })]
    [InlineData(3, "Ch16", 16, 2, "10.Act10", "Img_Enemy10/", "play Music/Battle5", 300, new[] { 240f, 240, 240, 240, 240, 120 })]
    public void AFightSetsUpTheBossAndPunchesLandOnceTheStartCueEnds(int part, string chapter, int max, int mode, string scene, string folder, string music, int hp, float[] bars)
    {
        var play = Battle(part, chapter, max, mode);
        play.Shows("scene " + scene, music);
        Assert.StartsWith(folder, Pose);
        Assert.Equal(hp, Value("Sli_HP"));
        Assert.Equal(bars, Enumerable.Range(0, 6).Where(i => Play.Find("GO_EHPBar[" + i + "]") != null).Select(i => Value("Sli_EHP[" + i + "]")));

        // Punches hit the last bar: index 0 with one bar, 5 with six.
        int top = bars.Length - 1;
        Play.Run("tap GameController.OnClickRightButton;wait 0.5");
        // A punch half a second in leaves that bar full, since blows land only once the start cue
        // has ended.
        Assert.Equal(bars[top], Value("Sli_EHP[" + top + "]"));
        Play.Run("wait 1.5");
        // A right guard would deflect the right punch, so wait until that pose is gone.
        WaitFor(() => !Pose.EndsWith("shieldR"));
        Play.Run("tap GameController.OnClickRightButton;wait 1");
        Assert.True(Value("Sli_EHP[" + top + "]") < bars[top]);
        Assert.NotNull(Play.Find("GO_ComboA1"));
        Assert.Contains("play Punch1", play.Output);
    }

    [Fact]
    public void OnASixteenByTenScreenTheTurnIconsShiftEvenUnderACommaLocale()
    {
        var culture = System.Globalization.CultureInfo.CurrentCulture;
        // de-DE writes decimals with a comma, so culture-dependent number handling would show
        // here; both settings are restored in finally to keep them out of other tests.
        System.Globalization.CultureInfo.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
        Screen.width = 1200;
        try
        {
            Battle(1, "Ch1", 1);
            Assert.Equal(20f, Play.Any("GO_EnemyIcon").transform.localPosition.x);
            Assert.Equal(-20f, Play.Any("GO_PrincessIcon").transform.localPosition.x);
        }
        finally
        {
            System.Globalization.CultureInfo.CurrentCulture = culture;
            Screen.width = 1080;
        }
    }

    [Fact]
    public void AGuardPoseDeflectsAPunchOnItsSide()
    {
        var play = Battle(1, "Ch1", 1);
        Play.Run("wait 2");
        WaitFor(() => Pose.EndsWith("shieldR"));
        Play.Run("tap GameController.OnClickRightButton;wait 0.1");
        Assert.EndsWith("05.shield", Pose);
        Assert.Equal(240f, Value("Sli_EHP[0]"));
        Assert.Contains("play Shield", play.Lines);
    }

    [Fact]
    public void OnTheBossTurnABlockOpensTheCounterAnEarlyUppercutMissesAndAnOpenBlowLands()
    {
        var play = Battle(1, "Ch1", 1);
        Play.Run("wait 12");
        // Blocks on the side the enemy readies, then taps Up twice at once: the first uppercut
        // misses for being early, and the second finds no Up button on screen.
        WaitFor(() => Pose.EndsWith("readyR") || Pose.EndsWith("readyL"));
        string side = Pose.EndsWith("readyR") ? "Right" : "Left";
        Play.Run("tap GameController.OnClick" + side + "Button;tap GameController.OnClickUpButton;tap GameController.OnClickUpButton");
        Assert.NotNull(Play.Find("GO_Shield" + side[0]));
        play.Shows("play ShieldSteel", "play MissPunch", "no button GameController.OnClickUpButton on screen");
        Play.Run("wait 0.5;tap GameController.OnClickUpButton");
        Assert.Single(play.Lines, "play MissPunch");

        // Up to five rounds of a block and then an uppercut 0.35 s later, stopping as soon as one
        // blow takes bar 0 below 240.
        for (int i = 0; i < 5 && Value("Sli_EHP[0]") == 240f; i++)
        {
            WaitFor(() => Pose.EndsWith("readyR") || Pose.EndsWith("readyL"));
            side = Pose.EndsWith("readyR") ? "Right" : "Left";
            Play.Run("tap GameController.OnClick" + side + "Button;wait 0.35;tap GameController.OnClickUpButton;wait 0.1");
            Assert.NotNull(Play.Find("GO_PunchU"));
            Play.Run("wait 1");
        }
        Assert.True(Value("Sli_EHP[0]") < 240f);

        // Vibration is on in Battle by default, so the unblocked attack that follows, which must
        // take HP below 350, is expected to print vibrate where nothing did before.
        Assert.DoesNotContain("vibrate", play.Lines);
        WaitFor(() => Pose.EndsWith("readyR") || Pose.EndsWith("readyL"));
        Play.Run("wait 1.5");
        Assert.True(Value("Sli_HP") < 350f);
        Assert.Contains("vibrate", play.Lines);
    }

    [Fact]
    public void AnOpenBlowRaisesTheStunGaugeByItsShareAndDoesNotVibrateWithVibrationOff()
    {
        var play = Battle(1, "Ch1", 1, vibration: false);
        // For example, a blow from 350 down to 315 is a 10 percent share, so the gauge must read
        // 50; the share is truncated to a whole percent first.
        WaitFor(() => Value("Sli_HP") < 350f);
        Play.Run("wait 1");
        Assert.DoesNotContain("vibrate", play.Lines);
        // The stun gauge rises by five times the share of the maximum HP that the blow took.
        Assert.Equal((int)((350 - Value("Sli_HP")) / 350 * 100) * 5, Value("Sli_Groggy"));
    }

    [Fact]
    public void VictorySavesProgressAndNextOpensTheSecondPart()
    {
        var play = Battle(1, "Ch1", 1);
        Play.Fight();
        play.Shows("play GroggyReady", "play Skill", "play GroggyFinish", "play Music/Clear");
        Play.Run("wait 0.6");
        Assert.NotNull(Play.Find("GO_Victory"));
        Assert.NotNull(Play.Find("GO_BtnMainMenu"));
        Assert.Equal("Next Chapter", Play.Text("Txt_Next"));
        // Winning chapter 1 raises the saved highest chapter from the 1 that Battle started with
        // to 2.
        Assert.Equal(2, ObscuredPrefs.GetInt("MaxChapter"));

        Play.Run("tap GameController.OnClickNext;wait 0.1");
        play.Shows("stop Music/Clear", "play Click", "scene 01.Ch1", "play Music/Story");
        Assert.Equal(12, (int)Singleton.instance.GetStage());
        Assert.Null(Play.Find("GO_CoverBackground"));
        Assert.NotNull(Play.Find("GO_Leah"));
        Assert.Equal(1, Play.LogRows);

        Play.Run("tap Story1Controller.OnClickSkip;wait 0.1");
        play.Shows("scene 02.Ch2");
        Assert.Equal(21, (int)Singleton.instance.GetStage());
    }

    [Fact]
    public void TheLastFightOfPartOneLeadsToItsSecondPartAndTheFirstEnding()
    {
        // Mode 0 in Ch7: winning saves 8 as the highest chapter, and skipping the story after it
        // passes through 07.Ch7 to the ending with only part one's background and title.
        var play = Battle(1, "Ch7", 7, mode: 0);
        Play.Fight();
        Play.Run("wait 0.6;tap GameController.OnClickNext;wait 0.1");
        Assert.Equal(8, ObscuredPrefs.GetInt("MaxChapter"));
        Assert.Equal(72, (int)Singleton.instance.GetStage());
        Play.Run("tap Story1Controller.OnClickSkip;wait 0.1");
        play.Shows("scene 07.Ch7", "scene 03.End", "play Music/End");
        Assert.NotNull(Play.Find("GO_Background"));
        Assert.NotNull(Play.Find("GO_Part1"));
        Assert.Null(Play.Find("GO_Part2"));
    }

    [Fact]
    public void GameOverOffersRetryWhichRestartsTheFightAndSkipShowsAfterFiveStarts()
    {
        var play = Battle(1, "Ch1", 1);
        Play.Run("wait 2");
        WaitFor(() => Play.Find("GO_BtnRetry") != null);
        play.Shows("play GroggyReady", "play Punch2", "play Music/Gameover");
        Assert.Equal(0f, Value("Sli_HP"));
        Assert.Equal("Retry", Play.Text("Txt_Retry"));
        Assert.NotNull(Play.Find("GO_BtnMainMenu"));
        Assert.Null(Play.Find("GO_BtnNext"));

        // The fight above is start 1, so the loop makes five retries, starts 2 to 6; each retry
        // resets HP to 350, bar 0 to 240 and the stun gauge to 0, and Skip shows only after the
        // sixth start.
        for (int start = 2; start <= 6; start++)
        {
            Assert.Null(Play.Find("GO_Skip"));
            Play.Run("tap GameController.OnClickRetry;wait 0.1");
            Assert.Equal(350f, Value("Sli_HP"));
            Assert.Equal(240f, Value("Sli_EHP[0]"));
            Assert.Equal(0f, Value("Sli_Groggy"));
            Assert.Null(Play.Find("GO_BtnRetry"));
            Assert.NotNull(Play.Find("GO_Action"));
            if (start < 6) WaitFor(() => Play.Find("GO_BtnRetry") != null);
        }
        Assert.NotNull(Play.Find("GO_Skip"));
        Play.Run("tap GameController.OnClickNext;wait 0.1");
        play.Shows("scene 01.Ch1");
        Assert.Equal(12, (int)Singleton.instance.GetStage());
    }

    [Fact]
    public void TheFirstFightOpensTheTutorialOnce()
    {
        var play = Battle(1, "Ch1", 1, first: true);
        // 2.1 s is just past the 2 s opening; by then the tutorial is up and timeScale is 0, so
        // game time stands still.
        Play.Run("wait 2.1");
        Assert.Equal(0f, Time.timeScale);
        Assert.NotNull(Play.Find("TutorialController"));
        Assert.Equal("Img_Tutorial/1", Play.Any("Img_Background").GetComponent<Image>().sprite.name);
        for (int i = 0; i < 7; i++) Play.Run("tap TutorialController.OnClickNext");
        Assert.NotNull(Play.Find("GO_Skill"));
        Assert.Equal("Img_Tutorial/6", Play.Any("Img_Background").GetComponent<Image>().sprite.name);
        Play.Run("tap TutorialController.OnClickPrev");
        Assert.Null(Play.Find("GO_Skill"));
        // Escape closes the tutorial; because GetBool defaults to true, First must have been
        // written as false, which keeps the tutorial from opening on the retry below.
        Play.Run("key Escape;wait 0.5");
        Assert.Equal(1f, Time.timeScale);
        Assert.Null(Play.Find("TutorialController"));
        Assert.False(ObscuredPrefs.GetBool("First", true));

        WaitFor(() => Play.Find("GO_BtnRetry") != null);
        Play.Run("tap GameController.OnClickRetry;wait 2.5");
        Assert.Equal(1f, Time.timeScale);
        Assert.Null(Play.Find("TutorialController"));
        WaitFor(() => Play.Find("GO_BtnRetry") != null);
        Play.Run("tap GameController.OnClickMainMenu;wait 0.1");
        play.Shows("stop Music/Gameover", "scene 02.Menu");
    }

    [Fact]
    public void SettingsPauseTheFightAndMainReturnsToTheMenu()
    {
        var play = Battle(1, "Ch1", 1);
        Play.Run("wait 3;key Escape;wait 0.1");
        float turn = Value("Sli_PrincessTurn");
        Assert.Equal(0f, Time.timeScale);
        Assert.NotNull(Play.Find("GO_Close2"));
        Play.Run("wait 5");
        Assert.Equal(turn, Value("Sli_PrincessTurn"));
        Play.Run("tap SettingController.OnClickClose;wait 1");
        Assert.True(Value("Sli_PrincessTurn") < turn);

        Play.Run("tap GameController.OnClickSettings;wait 0.1;tap SettingController.OnClickMainMenu;wait 0.5");
        play.Shows("stop Music/Battle1", "scene 02.Menu");
    }
}
