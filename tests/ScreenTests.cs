/*
 * Covers the screens around play: the privacy gate at launch, music kept across scenes, the back
 * key's exit and rate dialogs, the menu's exit popup and the character selection screen. Each test
 * relaunches through Play, so GameManager state starts new; the privacy test passes a prefs file
 * so that a second launch can see the first one's acceptance. Links and quitting are checked
 * through the lines they print, which Play.Run returns.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class ScreenTests
{
    [Fact]
    public void PrivacyGateIsShownOnceThenAcceptedForLaterLaunches()
    {
        // A random temporary path gives this test its own prefs file, read by both launches;
        // launches without a file keep prefs in memory.
        var prefs = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        Play.Launch(prefs);
        Assert.True(Play.Active("privacy_policy") && Play.Active("PrivacySprites"));
        Assert.True(Play.Part<Animator>("popup").enabled);
        Assert.True(Play.Part<ParticleSystem>("popup particles").isPlaying);
        Assert.Contains("OpenURL https://store.example/privacy", Play.Run("send popup privacy_btn_fun"));
        Play.Run("send popup accept_btn_fun");
        Assert.Equal("splash", Play.Scene);
        // With the same file, the accept from the first launch skips the gate, and splash follows
        // after 0.1 seconds.
        Play.Launch(prefs);
        Assert.False(Play.Active("privacy_policy"));
        Play.Run("wait 0.1");
        Assert.Equal("splash", Play.Scene);
        File.Delete(prefs);
    }

    [Fact]
    public void MusicFromThePrivacySceneKeepsPlayingThroughLaterScenes()
    {
        Play.Launch();
        var music = Play.Obj("music");
        // After accepting, splash runs its loading bar and selection follows; the music object
        // found there must be the same instance and still playing.
        Play.Run("send popup accept_btn_fun", "wait 8.5");
        Assert.Equal("selection", Play.Scene);
        Assert.Same(music, GameObject.Find("music"));
        Assert.True(music.GetComponent<AudioSource>().isPlaying);
    }

    [Fact]
    public void BackKeyOpensTheExitDialogInSelectionAndNotInThePrivacyScene()
    {
        Play.Launch();
        // The back key in the privacy scene opens neither dialog.
        Play.Run("key Escape");
        Assert.False(Play.Active("exit_game") || Play.Active("rate_game"));
        Play.Run("scene selection", "key Escape");
        Assert.True(Play.Active("exit_game") && Play.Active("ExitSprites"));
        Assert.False(Play.Active("rate_game"));
        Assert.True(Play.Part<Animator>("popup").enabled && Play.Part<AudioSource>("anim_sound").isPlaying);
        Play.Run("send popup stop_animator");
        Assert.False(Play.Part<Animator>("popup").enabled);
        Play.Run("key Escape", "send popup no_btn");
        Assert.False(Play.Active("exit_game") || Play.Active("ExitSprites") || Play.Part<Animator>("popup").enabled);
        Assert.Equal(0, Play.Obj("popup").transform.localScale.x);
        Assert.Contains("Application.Quit", Play.Run("send popup exit_game_btn_fun"));
        Assert.True(Application.hasQuit);
    }

    [Fact]
    public void BackKeyOpensTheRateDialogAboveSelectionWithItsLinks()
    {
        Play.Launch();
        Play.Run("scene makeup", "key Escape");
        Assert.True(Play.Active("rate_game") && Play.Active("RateusSprites"));
        Assert.False(Play.Active("exit_game"));
        var output = Play.Run("send popup rate_btn_fun", "send popup more_btn_fun", "send popup In_House_Advertisement 2");
        // The three links must be printed in the order the messages were sent; carriage returns
        // are stripped so the comparison holds with either line ending.
        Assert.Equal("OpenURL https://store.example/rate\nOpenURL https://store.example/more\nOpenURL https://games.example/2\n", output.Replace("\r", ""));
        Play.Run("send popup later_btn_fun");
        Assert.Equal("selection", Play.Scene);
    }

    [Fact]
    public void MenuBackKeyShowsTheExitPopupAndItsButtonsWork()
    {
        Play.Launch();
        Play.Run("scene menu", "key Escape");
        Assert.True(Play.Active("popup"));
        // While the exit popup is up, the menu's Play, Rate and More buttons are disabled, so
        // clicks on them send nothing; exit_btns 3 enables them again below.
        Assert.False(Play.On("Play") || Play.On("Rate") || Play.On("More"));
        Play.Run("wait 2.1");
        // The cont panel keeps moving across the popup: its x is -14.19 at 2.1 seconds and 13.97
        // at 4.3.
        Assert.Equal(-14.19f, Play.Obj("cont").transform.localPosition.x, 2);
        Play.Run("wait 2.2");
        Assert.Equal(13.97f, Play.Obj("cont").transform.localPosition.x, 2);
        Assert.Contains("OpenURL https://store.example/apps/details", Play.Run("send menu exit_btns 1"));
        Assert.Contains("OpenURL https://store.example/apps/developer", Play.Run("send menu exit_btns 4"));
        Assert.Contains("tailor.boutique.games.for.girls", Play.Run("send menu ExitLinks 8"));
        // ExitLinks 9 prints no link, while 8 opens one naming a package.
        Assert.DoesNotContain("OpenURL", Play.Run("send menu ExitLinks 9"));
        Play.Run("send menu exit_btns 3");
        Assert.False(Play.Active("popup"));
        Assert.True(Play.On("Play") && Play.On("Rate") && Play.On("More"));
        Play.Run("send menu exit_btns 2");
        Assert.True(Application.hasQuit);
    }

    [Fact]
    public void SelectionAnimatesAndTheLastPickedCharacterReachesTheSpa()
    {
        Play.Launch();
        PlayerPrefs.SetInt("load", 1);
        Play.Run("scene selection");
        Assert.Equal(0, PlayerPrefs.GetInt("load"));
        Assert.False(Play.Active("selection panel 2"));
        Play.Run("wait 2.2");
        Assert.Equal(2f, Play.Obj("txt").transform.localScale.y, 2);
        Assert.Equal(0f, Play.Obj("titl").transform.eulerAngles.z);
        Play.Run("wait 2");
        Assert.Equal(0f, Play.Obj("txt").transform.localScale.y);
        Assert.NotEqual(0f, Play.Obj("titl").transform.eulerAngles.z);
        // chr2 is picked and then chr1, and spa shows only chr1, so the last pick wins; each
        // Launch clears ch1 and ch2.
        Play.Run("send selection chr2_btn", "send selection chr1_btn", "send selection next_buton_work", "wait 2.4");
        Assert.Equal("LoadingScene", Play.Scene);
        Play.Run("wait 8.5");
        Assert.Equal("spa", Play.Scene);
        Assert.True(Play.Active("chr1"));
        Assert.False(Play.Active("chr2"));
    }
}
