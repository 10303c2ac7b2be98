/*
 * Runs the spa scene's tool chain and checks what each tool does and which tool button it opens
 * next, from shampoo through curler, then the next button through LoadingScene to makeup. SpaAfter
 * gives a fresh launch into spa with some steps already done by the helpers, which press, drag,
 * release and wait as a player would. The waits in those helpers set how far each tool's animation
 * has gone when the tests check counters, positions, alphas and enabled parts.
 */
using System.Globalization;
using System.Linq;
using UnityEngine;
using Xunit;

public class SpaTests
{
    static GameManager Game => GameManager.Instance;

    /// <summary>A new spa, with that many of its steps done in order.</summary>
    static void SpaAfter(int steps)
    {
        Play.Launch();
        Play.Run("scene spa");
        // The six steps use tool buttons 1 to 5, because Lather has no button and drags hand1,
        // which Shampoo brings in; by the tests, after n steps for n of 2 or more, tool button n
        // is the one open.
        foreach (var step in new System.Action[] { Shampoo, Lather, Shower, Dryer, Scissors, Straightener }.Take(steps)) step();
    }

    /// <summary>
    /// Waiting 1.2 seconds lets the clicked tool reach its place with its collider on, and the
    /// final 6 seconds let the shampoo pour and hand1 arrive.
    /// </summary>
    static void Shampoo() => Play.Run("click 1", "wait 1.2", "press item1", "move 0 0 5", "release", "wait 6");

    /// <summary>Drags the tool along each row of soap tiles, the spray being `below` under the held point.</summary>
    static void Sweep(string tool, int passes, float below)
    {
        Play.Run("press " + tool);
        for (int pass = 0; pass < passes; pass++)
            for (int row = 0; row < 8; row++)
            {
                // Rows start at tiles 1, 11, 21 and so on up to 71, ten tiles apart, and each drag
                // runs from x -2.6 across to 2.6 at that row's height less below.
                var y = (Scenes.Tile(1 + row * 10).y - below).ToString(CultureInfo.InvariantCulture);
                Play.Run("move -2.6 " + y + " 3", "move 2.6 " + y + " 26");
            }
        Play.Run("release", "wait 3");
    }

    static void Lather() => Sweep("hand1", 4, 0);
    /// <summary>
    /// The shower passes once with its held point 6 lower than each row, where Lather makes four
    /// passes at row height.
    /// </summary>
    static void Shower() { Play.Run("click 2", "wait 1.2"); Sweep("item2", 1, 6); }
    static void Dryer() => Play.Run("click 3", "wait 1.2", "press item3", "move 0 0 3", "wait 3.5", "release", "wait 2");
    static void Scissors() => Play.Run("click 4", "wait 1.2", "press item4", "wait 3.5", "release", "wait 1");
    static void Straightener() => Play.Run("click 5", "wait 1.2", "press item5", "move 0 0 3", "wait 3.5", "release", "wait 3");

    [Fact]
    public void StartResetsTheCountersAndOnlyTheFirstToolIsOpen()
    {
        Play.Launch();
        Game.buble = Game.i_waterLayer = Game.wtr = Game.c_hair = 5;
        Game.bWater = Game.b_soapLayer = true;
        PlayerPrefs.SetInt("load", 1);
        Play.Run("scene spa");
        Assert.Equal(0, Game.buble + Game.i_waterLayer + Game.wtr + Game.c_hair + PlayerPrefs.GetInt("load"));
        Assert.False(Game.bWater || Game.b_soapLayer || Play.Active("spaobj panel 2"));
        // Sampling 12 times at 0.1-second steps must find the closed eyes both shown and hidden,
        // so that state changes at least once within 1.2 seconds.
        var blinks = Enumerable.Range(0, 12).Select(_ => { Play.Run("wait 0.1"); return Play.Active("closed"); }).ToList();
        Assert.Contains(true, blinks);
        Assert.Contains(false, blinks);
        // Tool 3 is not open yet, so clicking it leaves item3 parked at (8, -4).
        Play.Run("click 3", "wait 1");
        Play.At("item3", 8, -4);
        Assert.Equal(1.5f, Play.Obj("txt").transform.localScale.y, 2);
        Play.Run("wait 1.8");
        Assert.Equal(0f, Play.Obj("txt").transform.localScale.y);
        Assert.True(Play.Obj("1").transform.localScale.x < 1);
    }

    [Fact]
    public void ShampooFliesInThenPoursTheDropsAndSendsTheHand()
    {
        SpaAfter(0);
        Play.Run("click 1", "wait 0.5");
        Assert.Null(Play.Part<Drag>("item1"));
        Play.Run("wait 0.7");
        Play.At("item1", -0.95f, -3.34f);
        Assert.True(Play.Part<BoxCollider>("item1").enabled);
        // After the drop, item1 sits at its pour spot (-0.61, 2.28) with no Drag; 6 seconds later
        // the drops show and hand1 has a Drag and an enabled collider for the lather.
        Play.Run("press item1", "move 0 0 5", "release");
        Play.At("item1", -0.61f, 2.28f);
        Assert.Null(Play.Part<Drag>("item1"));
        Play.Run("wait 6");
        Assert.True(Play.Active("drop1") && Play.Active("drop2"));
        Play.At("drop1", 1.16f, 2.2f);
        Play.At("item1", 7.23f, -3.03f);
        Play.At("hand1", 0.19f, -3.84f);
        Assert.NotNull(Play.Part<Drag>("hand1"));
        Assert.True(Play.Part<BoxCollider>("hand1").enabled);
    }

    [Fact]
    public void LatherFoamsSixtyTilesThenResetsAllForTheShower()
    {
        SpaAfter(2);
        Assert.True(Game.b_soapLayer && Game.buble >= 60);
        Assert.True(Play.Alpha("dirty_hair") <= 0 && Play.Alpha("drop1") <= 0);
        Play.At("hand1", 8, -3.93f);
        Assert.True(Play.On("2"));
        // Tiles soap1 (1) to soap1 (73) must all be back to enabled, solid colliders with opaque
        // sprites after the lather, ready for the shower to clear.
        Assert.All(Enumerable.Range(1, 73), r =>
        {
            var tile = Play.Part<BoxCollider>("soap1 (" + r + ")");
            Assert.True(tile.enabled && !tile.isTrigger && Play.Alpha("soap1 (" + r + ")") == 1);
        });
    }

    [Fact]
    public void ShowerClearsEveryTileThenOpensTheDryer()
    {
        SpaAfter(2);
        Assert.False(Play.On("3"));
        Shower();
        Assert.True(Game.bWater);
        // i_waterLayer reaches 73, the number of soap tiles, and the last tile's sprite is off.
        Assert.Equal(73, Game.i_waterLayer);
        Assert.False(Play.Part<SpriteRenderer>("soap1 (73)").enabled);
        Play.At("item2", -0.02f, -12.25f);
        Assert.True(Play.On("3"));
    }

    [Fact]
    public void DryerFadesTheWetHairOutAndOpensTheScissors()
    {
        SpaAfter(4);
        Assert.True(Play.Alpha("w_drop") <= 0 && Play.Alpha("wet-hair") <= 0 && Play.Alpha("dry-hair") >= 1);
        Assert.False(Play.Part<AudioSource>("dryer").isPlaying);
        Play.At("item3", 8, -4.63f);
        Assert.True(Play.On("4"));
    }

    [Fact]
    public void ScissorsCutForTwoHundredFramesThenOpenTheStraightener()
    {
        SpaAfter(4);
        Play.Run("click 4", "wait 1.2", "press item4");
        Assert.True(Play.Part<AudioSource>("scissor").isPlaying && Play.Part<Animator>("item4").enabled);
        Play.Run("wait 3.5", "release", "wait 1");
        // c_hair stops at 200 although the scissors are held 3.5 seconds; the early-release test
        // below keeps it between 0 and 200.
        Assert.Equal(200, Game.c_hair);
        Assert.False(Play.Part<AudioSource>("scissor").isPlaying || Play.Part<Animator>("item4").enabled);
        Assert.True(Play.Part<ParticleSystem>("Gud").isPlaying && Play.Part<AudioSource>("cmplt 1").isPlaying);
        Play.At("item4", 8, -3.82f);
        Assert.True(Play.On("5"));
    }

    [Fact]
    public void StraightenerSwapsTheHairThenOpensTheCurler()
    {
        SpaAfter(5);
        Play.Run("click 5", "wait 1.2", "press item5");
        Assert.True(Play.Active("straightener"));
        Assert.False(Play.Part<SpriteRenderer>("item5").enabled);
        Play.Run("move 0 0 3", "wait 3.5", "release", "wait 3");
        Assert.True(Play.Alpha("straight-hair") >= 1 && Play.Alpha("dry-hair") <= 0);
        Assert.False(Play.Active("straightener"));
        Assert.True(Play.Part<SpriteRenderer>("item5").enabled);
        Play.At("item5", 8, -4.63f);
        Assert.True(Play.On("6"));
    }

    [Fact]
    public void CurlerCurlsTheHairAndNextGoesThroughTheInterstitialToMakeup()
    {
        SpaAfter(6);
        Play.Run("click 6", "wait 1.2", "press item6", "move 0 0 3", "release", "wait 3.5");
        Assert.True(Play.Active("curl hair"));
        Assert.False(Play.Active("straight hair"));
        Play.At("item6", 8, -3.93f);
        Play.Run("click nxt", "wait 2.5");
        // SceneNumber 1 leads to makeup, but the interstitial keeps LoadingScene up past the 8
        // seconds the bar takes, until setIntertial closes it.
        Assert.Equal(1, LoadingScene.SceneNumber);
        Assert.Equal("LoadingScene", Play.Scene);
        Play.Run("wait 8");
        Assert.Equal("LoadingScene", Play.Scene);
        Play.Run("send loader setIntertial", "wait 0.1");
        Assert.Equal("makeup", Play.Scene);
    }

    [Fact]
    public void ToolsLetGoEarlyGoBackAndStop()
    {
        SpaAfter(0);
        // While item1 is held toward (-5, -3.34), hand is at (1.7, 2.62); releasing there sends
        // item1 back to its start and hand out to x 8.
        Play.Run("click 1", "wait 1.2", "press item1", "move -5 -3.34 3");
        Play.At("hand", 1.7f, 2.62f);
        Play.Run("release");
        Play.At("item1", -0.95f, -3.34f);
        Play.At("hand", 8, 2.62f);
        // butns_fun_work is sent straight to spaobj, opening tools 2, 4 and 5 without the earlier
        // steps that enable their buttons.
        Play.Run("send spaobj butns_fun_work 2", "wait 1.2", "press item2");
        Assert.True(Play.Part<ParticleSystem>("shower_particl").isPlaying);
        Play.Run("release", "send spaobj butns_fun_work 4", "wait 1.2", "press item4", "move 5 0 3", "wait 0.5", "release", "wait 0.4");
        Assert.False(Play.Part<ParticleSystem>("shower_particl").isPlaying || Play.Part<AudioSource>("shower_s").isPlaying);
        Assert.False(Play.Part<AudioSource>("scissor").isPlaying || Play.Part<Animator>("item4").enabled);
        Assert.Equal(54f, Play.Obj("item4").transform.eulerAngles.z, 2);
        Play.At("item4", 0.68f, -3.82f);
        // A cut let go early keeps its partial count, and item4 goes back to (0.68, -3.82), turned
        // to 54 degrees.
        Assert.True(Game.c_hair > 0 && Game.c_hair < 200);
        Play.Run("send spaobj butns_fun_work 5", "wait 1.2", "press item5", "move 0 0 3", "release");
        Assert.False(Play.Active("straightener") || Play.Part<AudioSource>("strt_s").isPlaying);
        Assert.True(Play.Part<SpriteRenderer>("item5").enabled);
        Play.At("item5", 0.58f, -4.13f);
    }
}
