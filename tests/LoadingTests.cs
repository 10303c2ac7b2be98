/*
 * Drives LoadingScene and splash and checks the loading bar: how far it has filled at given times,
 * which scene follows a full bar, and how a mid-load interstitial holds the full bar until
 * setIntertial closes it. The tests show SceneNumber 3 leading to spa, 1 to makeup, and splash
 * leading to selection. Flags and SceneNumber are set after Play.Launch and before the scene
 * loads, because Launch resets SceneNumber to 0.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LoadingTests
{
    static float Fill => Play.Part<Image>("bar").fillAmount;

    [Fact]
    public void BarFillsThenLoadingSceneLoadsTheSceneItsListNames()
    {
        Play.Launch();
        GameManager.Instance.bLoader = true;
        LoadingScene.SceneNumber = 3;
        Play.Run("scene LoadingScene");
        Assert.Equal(0.002f, Fill, 4);
        Play.Run("wait 8.2");
        // The expected fills grow by about 0.12 a second: 0.122 after one second in splash, and
        // 0.986 here after 8.2 seconds.
        Assert.Equal(0.986f, Fill, 3);
        Assert.Equal("LoadingScene", Play.Scene);
        Play.Run("wait 0.2");
        Assert.Equal("spa", Play.Scene);
    }

    [Fact]
    public void SplashShowsItsPanelAndLoadsSelectionWhenTheBarIsFull()
    {
        Play.Launch();
        Play.Run("scene splash");
        Assert.True(Play.Active("splash panel 2"));
        Assert.True(GameManager.Instance.bLoader);
        Play.Run("wait 1");
        Assert.Equal(0.122f, Fill, 3);
        Play.Run("wait 7.5");
        Assert.Equal("selection", Play.Scene);
    }

    [Fact]
    public void MidLoadInterstitialHoldsTheFullBarUntilItIsClosed()
    {
        Play.Launch();
        GameManager.Instance.bLoader = GameManager.Instance.b_load_scen = true;
        LoadingScene.SceneNumber = 1;
        Play.Run("scene LoadingScene", "wait 4.2");
        Assert.InRange(Fill, 0.71f, 0.72f);
        Assert.Single(Enumerable.Range(1, 6), i => Play.Active("ad" + i));
        Assert.False(GameManager.Instance.bLoader);
        Play.Run("wait 6");
        Assert.Equal(1f, Fill);
        Assert.Equal(0, PlayerPrefs.GetInt("load"));
        var links = Play.Run(Enumerable.Range(1, 7).Select(i => "send loader linkOfGamesint " + i).ToArray());
        Assert.Equal(6, links.Split('\n').Count(l => l.StartsWith("OpenURL https://apps.example/app/")));
        Play.Run("send loader setIntertial");
        Assert.DoesNotContain(Enumerable.Range(1, 6), i => Play.Active("ad" + i));
        Play.Run("wait 0.1");
        Assert.Equal("makeup", Play.Scene);
    }
}
