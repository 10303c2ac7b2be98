/*
 * Loads the makeup scene and checks its parts: the character picked in selection, the six
 * accessory grids slid in by button_work, the sprite set by each accessory pick, lipstick colour
 * built while a lipstick is held over the lips, and the finish button leading through LoadingScene
 * back to selection. ToMakeup gives a fresh launch straight into makeup, and tests that need
 * earlier state set it between Launch and the scene load.
 */
using UnityEngine;
using Xunit;

public class MakeupTests
{
    static void ToMakeup()
    {
        Play.Launch();
        Play.Run("scene makeup");
    }

    [Fact]
    public void ShowsThePickedCharacterAndResetsOnStart()
    {
        Play.Launch();
        GameManager.Instance.c_lips = 3;
        PlayerPrefs.SetInt("load", 1);
        // chr2_btn is picked in selection before makeup loads, so the character shown in makeup
        // follows that pick; c_lips and the load pref are made non-zero first to show that
        // makeup's start clears them.
        Play.Run("scene selection", "send selection chr2_btn", "scene makeup");
        Assert.True(Play.Active("chr2"));
        Assert.False(Play.Active("chr1") || Play.Active("makeup panel 2"));
        Assert.Equal(0, GameManager.Instance.c_lips + PlayerPrefs.GetInt("load"));
        Play.Run("wait 0.2");
        Assert.True(Play.Active("closed"));
        Play.Run("wait 2");
        Assert.Equal(1.5f, Play.Obj("txt").transform.localScale.y, 2);
    }

    [Fact]
    public void EachGridButtonSlidesItsGridInAndParksTheOthers()
    {
        ToMakeup();
        string[] grids = { "l_grid", "lip_grid", "n_grid", "h_grid", "e_grid", "c_grid" };
        for (int bt = 1; bt <= 6; bt++)
        {
            Play.Run("send makeup button_work " + bt, "wait 1.1");
            // Button bt brings grid bt-1 in to x 2.44 and every other grid out to x 8, so after
            // each press exactly one grid is in.
            foreach (var grid in grids) Play.At(grid, grid == grids[bt - 1] ? 2.44f : 8, -0.56f);
        }
        // Button 7 comes after the six grids: afterwards c_grid, the last one brought in, stays in
        // and l_grid stays parked.
        Play.Run("send makeup button_work 7", "wait 1.1");
        Play.At("c_grid", 2.44f, -0.56f);
        Play.At("l_grid", 8, -0.56f);
    }

    [Fact]
    public void AccessoryPicksPutTheirSpriteOnAndShowIt()
    {
        ToMakeup();
        Play.Run("send makeup lens_grid_work 1", "send makeup neckles_grid_work 2", "send makeup earring_grid_work 0",
            "send makeup crown_grid_work 1", "send makeup hair_grid_work 2");
        Assert.Equal("lens 1", Play.Part<SpriteRenderer>("lns").sprite.name);
        Assert.Equal("necklace 2", Play.Part<SpriteRenderer>("nckles").sprite.name);
        Assert.Equal("earring 0", Play.Part<SpriteRenderer>("e_ring").sprite.name);
        Assert.Equal("crown 1", Play.Part<SpriteRenderer>("crown").sprite.name);
        Assert.Equal("hair 2", Play.Part<SpriteRenderer>("ghair").sprite.name);
        Assert.True(Play.Active("nckles") && Play.Active("e_ring") && Play.Active("crown"));
    }

    [Fact]
    public void LipstickHeldOverTheLipsBuildsItsColourAndReturnsWhenLetGo()
    {
        ToMakeup();
        // Pressing l1 sets c_lips to 1, but held at (1, -1) it leaves lips1 at alpha 0; in the
        // next step l2 held at (-0.5, -1) builds lips2 to alpha 1 within 3.4 seconds.
        Play.Run("press l1", "move 1 -1 3", "wait 0.5");
        Assert.Equal(1, GameManager.Instance.c_lips);
        Assert.Equal(0f, Play.Alpha("lips1"));
        Play.Run("release", "press l2", "move -0.5 -1 3", "wait 3.4");
        Assert.Equal(2, GameManager.Instance.c_lips);
        Assert.True(Play.Alpha("lips2") >= 1);
        Assert.True(Play.Part<ParticleSystem>("Gud").isPlaying && Play.Part<AudioSource>("cmplt 1").isPlaying);
        // Once full, the colour stops and the lipstick rests at its spot while still held.
        Play.Run("move -0.6 -1.1 30", "move 3 1 30");
        Assert.Equal(1f, Play.Alpha("lips2"), 2);
        Play.At("l2", 5, 0.6f);
        Assert.Equal(0f, Play.Alpha("lips1") + Play.Alpha("lips3") + Play.Alpha("lips4"));
        // A faded colour starts again from 0, so the next one takes the same time.
        Play.Run("release", "press l3", "move -0.5 -1 3", "wait 3.4");
        Assert.True(Play.Alpha("lips3") >= 1);
        Play.Run("release");
        Play.At("l3", 5, -0.6f);
    }

    [Fact]
    public void FinishGoesThroughLoadingBackToSelection()
    {
        ToMakeup();
        Play.Run("send makeup final_butns_work", "wait 2.4");
        Assert.Equal("LoadingScene", Play.Scene);
        // A SceneNumber of 0 leads from LoadingScene to selection, where 3 leads to spa and 1 to
        // makeup.
        Assert.Equal(0, LoadingScene.SceneNumber);
        Play.Run("wait 8.5");
        Assert.Equal("selection", Play.Scene);
    }
}
