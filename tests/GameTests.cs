// Tests for each part of the game, playing the example host's own scenes through its commands.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// xUnit makes a new instance for each test, so the constructor runs before every test. It clears
/// saved bests, turns the static SlienceAudio.isAudio back on and restarts at the menu. The
/// assembly attribute runs tests one at a time because the engine state is static.
/// </summary>
public class GameTests
{
    public GameTests()
    {
        PlayerPrefs.DeleteAll();
        SlienceAudio.isAudio = true;
        Program.Start();
    }

    /// <summary>
    /// The output of each command is joined in order.
    /// </summary>
    static string Run(params string[] commands) => string.Concat(commands.Select(Program.Run));

    // From the menu through the loading screen into a mode.
    static void Enter(string button) => Run("click putongyouxi_01", "click " + button, "wait 0.3");

    // A hat from the pool, falling as the mode's own dropper makes it fall.
    static GameObject Drop(string name, Vector3 at)
    {
        var hat = Pool.Instance.MakeCoin(name);
        hat.transform.position = at;
        // Physics.Step reports a trigger only when one of the two objects has a Rigidbody. The
        // body also pulls the hat down unless its gravity is turned off.
        hat.AddComponent<Rigidbody>();
        return hat;
    }

    /// <summary>
    /// The pairs run in turn, so after each close the panel list must be empty again before the
    /// next panel opens.
    /// </summary>
    [Fact]
    public void MenuButtonsOpenAndCloseTheirPanelsWithTheClickSound()
    {
        foreach (var (open, panel, close) in new[] { ("putongyouxi_01", "Panel_xuanguan", "Close_XZ"), ("BangZhu", "Panel_shuoming", "Close_ZZ"),
                     ("ZhiZuo", "Panel_zhizuo", "Close_Zzuo"), ("ZuiGao", "Panel_zuigao", "Close_ZG") })
        {
            Assert.Contains("panels: " + panel + "\n", Run("click " + open, "show"));
            Assert.Contains("panels:\n", Run("click " + close, "show"));
        }
        Assert.Contains("audio click playing True", Run("show Canvas"));
    }

    [Fact]
    public void RecordsShowTheSavedBestsAndTheirCombinedRank()
    {
        PlayerPrefs.SetFloat("MaxScore_b", 3);
        PlayerPrefs.SetFloat("MaxScore_pt", 20);
        PlayerPrefs.SetFloat("MaxScore_wy", 5);
        PlayerPrefs.SetFloat("MaxScore_f", 40);
        Assert.Contains("s1: 3\ns2: 20\ns3: 5\ns4: 40\ns5: 284\n", Run("click ZuiGao", "show"));
    }

    /// <summary>
    /// isAudio is static, so the mute carries into Dodge and back to the menu. The constructor's
    /// reset keeps it from reaching the next test.
    /// </summary>
    [Fact]
    public void SlienceMutesTheMusicHereAndInTheNextSceneUntilClickedAgain()
    {
        Assert.Contains("sprite shengyin2", Run("click Slience", "show Slience"));
        Assert.Contains("mute True", Run("show Main Camera"));
        Enter("juebuyuanliang");
        Assert.Contains("mute True", Run("show Main Camera"));
        Run("click Stop", "click Back", "wait 0.3");
        Assert.Contains("sprite shengyin2", Run("show Slience"));
        Assert.Contains("sprite shengyin1", Run("click Slience", "show Slience"));
        Assert.Contains("mute False", Run("show Main Camera"));
    }

    /// <summary>
    /// Counting frames after the two clicks: after 1 the bar shows 0%, after 6 it shows 50%, after
    /// 10 it shows 100% with the Slider at 1, and after 11 the chosen scene is loaded.
    /// </summary>
    [Fact]
    public void ModeButtonsLoadTheirSceneThroughTheLoadingScreen()
    {
        foreach (var (button, scene) in new[] { ("yuanliangkaishi", "21_2B"), ("juebuyuanliang", "11_putong"), ("wenyiyouxi_01", "31"), ("Byouxi_01", "41") })
        {
            Program.Start();
            Assert.Contains("Progress: 0%", Run("click putongyouxi_01", "click " + button, "wait 0.02", "show"));
            Assert.Equal(scene, Four_Globe.loadName);
            Assert.Contains("Progress: 50%", Run("wait 0.1", "show"));
            Assert.Contains("Progress: 100%", Run("wait 0.08", "show"));
            Assert.Equal(1, Program.Find("testLoading").GetComponent<Slider>().value);
            Assert.Contains("scene " + scene + " ", Run("wait 0.02", "show"));
        }
    }

    /// <summary>
    /// Main reads the redirected input. After "click Exit" the loop stops before reading show, so
    /// nothing is written.
    /// </summary>
    [Fact]
    public void ExitEndsTheProgram()
    {
        var output = new StringWriter();
        Console.SetIn(new StringReader("click Exit\nshow\n"));
        Console.SetOut(output);
        Program.Main();
        Assert.Equal("", output.ToString());
    }

    /// <summary>
    /// The player is expected at world x 5 after a touch at screen x 1000. On a 1280 by 720 screen,
    /// the size the last test's touch arithmetic assumes, ScreenPointToRay maps it to (1000/1280 −
    /// 0.5) × 10 × 1280/720 = 5.
    /// </summary>
    [Fact]
    public void DodgeEndsWhenAHatMeetsThePlayerAndScoresTheTimeReached()
    {
        Run("seed 1");
        Enter("juebuyuanliang");
        var player = Program.Find("Player");
        Run("touch 1000 360 0.5");
        Assert.Equal(5, player.transform.position.x, 1);
        // With seed 1, touching near the left edge and then waiting 30 seconds is expected to end
        // the round. The shown Time then becomes both the score and the saved best.
        Run("touch 100 360 0.5", "wait 30");
        var time = Program.Find("Time").GetComponent<Text>().text;
        var shown = Run("show");
        Assert.Contains("timeScale 0", shown);
        Assert.Contains($"Score: 分数：{time}\nMaxScore: 最高分:{time}\n", shown);
        Assert.Contains("panels: Panel_Over", shown);
        Assert.Equal(float.Parse(time), PlayerPrefs.GetFloat("MaxScore_pt"));
        Assert.Contains("sprite shibai", Run("show Player"));
        Assert.Null(player.GetComponent<pt_AndroidPlayMove>());
        Assert.Contains("audio m2 playing True", Run("show Main Camera"));
        // Again restarts the mode: 0.1 seconds later Time reads 1 and no panel is open.
        Assert.Contains("scene 11_putong timeScale 1\nTime: 1\npanels:\n", Run("click Again", "wait 0.1", "show"));
    }

    /// <summary>
    /// While paused for 1 second, Time stays at 1. After jixu, 1.1 seconds (55 frames) more bring
    /// it to 2.
    /// </summary>
    [Fact]
    public void StopPausesJixuResumesAndBackReturnsToTheMenu()
    {
        Enter("juebuyuanliang");
        var shown = Run("click Stop", "wait 1", "show");
        Assert.Contains("timeScale 0\nTime: 1\n", shown);
        Assert.Contains("panels: Panel_Stop", shown);
        shown = Run("click jixu", "wait 1.1", "show");
        Assert.Contains("timeScale 1\nTime: 2\n", shown);
        Assert.Contains("panels:\n", shown);
        Assert.Contains("scene 01 timeScale 1", Run("click Stop", "click Back", "wait 0.3", "show"));
    }

    /// <summary>
    /// Time reads 14 right after entering and 0 after 15 more seconds. With seed 5 the count is 5,
    /// and HatDrop is expected to have no active children left.
    /// </summary>
    [Fact]
    public void CatchEndsAfterFifteenSecondsWithTheStackCount()
    {
        Run("seed 5");
        Enter("yuanliangkaishi");
        Assert.Contains("Time: 14", Run("show"));
        var shown = Run("wait 15", "show");
        Assert.Contains("timeScale 0\nTime: 0\nCount: 数量：5\nMaxScore: 最高分：5\n", shown);
        Assert.Contains("panels: Panel_Over", shown);
        Assert.Equal(5, PlayerPrefs.GetFloat("MaxScore_b"));
        Assert.Contains("children 0", Run("show HatDrop"));
        Assert.Contains("timeScale 1\nTime: 14\n", Run("click Again_2", "wait 0.1", "show"));
    }

    /// <summary>
    /// Two Hat 1 drops at the player's position each raise B_AddHat.i and add a child to HatPlace,
    /// and the box centre is expected at y 3. The box middle is then −4 + 3 × 0.4 = −2.8, exactly
    /// where the RedHat is dropped, and that catch resets both to 0.
    /// </summary>
    [Fact]
    public void ARedHatClearsTheCaughtStackAndArrowsKeepThePlayerInBounds()
    {
        Run("seed 1");
        Enter("yuanliangkaishi");
        var player = Program.Find("Player");
        var stack = player.GetComponent<B_AddHat>();
        Drop("Hat 1", new Vector3(0, -4, 0));
        Run("wait 0.1");
        Drop("Hat 1", new Vector3(0, -4, 0));
        Run("wait 0.1");
        Assert.Equal(2, stack.i);
        Assert.Contains("children 2", Run("show HatPlace"));
        Assert.Equal(3, player.GetComponent<BoxCollider>().center.y);
        Drop("RedHat", new Vector3(0, -2.8f, 0));
        Run("wait 0.1");
        Assert.Equal(0, stack.i);
        Assert.Contains("children 0", Run("show HatPlace"));
        Assert.Equal(0, player.GetComponent<BoxCollider>().center.y);
        Run("key LeftArrow 1");
        Assert.InRange(player.transform.position.x, -6.8f, -6.5f);
    }

    /// <summary>
    /// Widths are set through the x scale: 1, then 0.9, are accepted, while 1.2 is wider than the
    /// last accepted 0.9 and ends the round with a score of 2. After two accepted hats, the Hat is
    /// expected back near y 5, with three Background objects present.
    /// </summary>
    [Fact]
    public void AStackEndsWhenAHatIsWiderThanTheLastAccepted()
    {
        Enter("wenyiyouxi_01");
        Run("scale Hat 1", "click DownButton", "wait 1.5", "scale Hat 0.9", "click DownButton", "wait 1.5");
        Assert.InRange(Program.Find("Hat").transform.position.y, 4.9f, 5f);
        Assert.Equal(3, Engine.objects.Count(o => o.name == "Background"));
        var shown = Run("scale Hat 1.2", "click DownButton", "wait 3", "show");
        Assert.Contains("timeScale 0", shown);
        Assert.Contains("Score: 分数：2\nMaxScore: 最高分：2\n", shown);
        Assert.Contains("panels: Panel_Over", shown);
        Assert.Equal(2, PlayerPrefs.GetFloat("MaxScore_wy"));
        Assert.Contains("sprite spr2", Run("show Player"));
        Assert.False(Program.Find("DownButton").GetComponent<Button>().enabled);
        Assert.Contains("scene 01 timeScale 1", Run("click Back", "wait 0.3", "show"));
    }

    /// <summary>
    /// A width of 1.05 after 1 is still accepted. DownButton stays disabled while the hat moves and
    /// is enabled again 1.5 seconds later.
    /// </summary>
    [Fact]
    public void AHatNoMoreThanFiveHundredthsWiderIsStillAccepted()
    {
        Enter("wenyiyouxi_01");
        var button = Program.Find("DownButton").GetComponent<Button>();
        Run("scale Hat 1", "click DownButton", "wait 1.5", "scale Hat 1.05", "click DownButton");
        Assert.False(button.enabled);
        Assert.Contains("timeScale 1\nScore: 分数：2\n", Run("wait 1.5", "show"));
        Assert.True(button.enabled);
    }

    /// <summary>
    /// With seed 3 the stack fills within 60 seconds at a score of 12. Again_4 resets the score to
    /// 0 and is expected to empty the static Four_DestroyHat.myList.
    /// </summary>
    [Fact]
    public void MatchEndsWhenTheStackIsFullAndAgainStartsAfresh()
    {
        Run("seed 3");
        Enter("Byouxi_01");
        var shown = Run("wait 60", "show");
        Assert.Contains("timeScale 0\nScore: 分数：12\nCurScore: 分数：12\nMaxScore: 最高分:12\n", shown);
        Assert.Contains("panels: Panel_Over", shown);
        Assert.Equal(12, PlayerPrefs.GetFloat("MaxScore_f"));
        Assert.Contains("timeScale 1\nScore: 分数：0\npanels:\n", Run("click Again_4", "wait 0.1", "show"));
        Assert.Empty(Four_DestroyHat.myList);
    }

    /// <summary>
    /// Four_MakeHat is removed first, so only these four hand-placed hats appear, each held at (5,
    /// −3) without gravity and given 0.5 seconds. Three "1" hats are expected to score 6 and leave
    /// only the "2" hat, which ends at y −1.7.
    /// </summary>
    [Fact]
    public void ACappedRunOfThreeScoresSixAndLeavesTheStackThreeLower()
    {
        Enter("Byouxi_01");
        UnityEngine.Object.Destroy(Program.Find("Four_MakeHat").GetComponent<Four_MakeHat>());
        foreach (var colour in new[] { "1", "1", "1", "2" })
        {
            Drop(colour, new Vector3(5, -3, 0)).GetComponent<Rigidbody>().useGravity = false;
            Run("wait 0.5");
        }
        Run("wait 1");
        Assert.Equal(6, Four_UI.f_score);
        Assert.Equal(1, Four_DestroyHat.i);
        Assert.Equal("2", Four_DestroyHat.myList.Single().name.Substring(0, 1));
        Assert.Equal(-1.7f, Four_DestroyHat.myList[0].transform.position.y, 3);
        Assert.Contains("audio clear playing True", Run("show Four_Audio"));
    }

    /// <summary>
    /// The hat's world position is turned into screen pixels at 72 per unit around the centre (640,
    /// 360); a hat at (1, 2), for example, is touched at (712, 504). The 0.04-second touch lasts 2
    /// frames, after which the hat is expected inactive with a score of 1.
    /// </summary>
    [Fact]
    public void TouchingAFallingHatReturnsItToThePoolForAPoint()
    {
        Run("seed 3");
        Enter("Byouxi_01");
        Run("wait 2.5");
        var hat = Engine.objects.First(o => o.activeInHierarchy && o.layer == 8);
        var at = hat.transform.position;
        Run(FormattableString.Invariant($"touch {640 + at.x * 72} {360 + at.y * 72} 0.04"));
        Assert.False(hat.activeSelf);
        Assert.Equal(1, Four_UI.f_score);
        Assert.Contains("audio click playing True", Run("show Four_ClickHat"));
    }
}
