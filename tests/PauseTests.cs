/*
 * Covers the pause button, which freezes time, swaps its sprite, plays the game-over panel and
 * asks the AD-tagged manager for an interstitial about a second later. Also checks the checkpoint
 * material swap and the no-ads notice timer.
 */
using UnityEngine;
using Xunit;

public class PauseTests : Scene
{
    [Fact]
    public void PauseShowsThePanelAsksForAnAdAndTheSecondPressResumes()
    {
        var ad = new GameObject("AD") { tag = "AD" }.AddComponent<AdmofiUIManager>();
        var panel = Prefab("GameOver");
        panel.AddComponent<Animator>();
        var pause = Make<PauseButton>(p => p.gameOver = panel);
        EngineHost.Frame();
        pause.PauseIT();
        Assert.Equal(0f, Time.timeScale);
        Assert.Equal(pause.resumeImage, pause.pause.image.overrideSprite);
        Assert.Equal("gameover", pause.gameOver.GetComponent<Animator>().state);
        // The interstitial request falls between 0.9 and 1.1 seconds, even while Time.timeScale is
        // 0.
        Run(0.9f);
        Assert.Equal(0, ad.interstitialsAsked);
        Run(0.2f);
        Assert.Equal(1, ad.interstitialsAsked);
        pause.PauseIT();
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal("gameovergo", pause.gameOver.GetComponent<Animator>().state);
        Run(0.9f);
        Assert.True(pause.gameOver.activeSelf);
        Run(0.2f);
        Assert.False(pause.gameOver.activeSelf);
        // An application pause is expected to freeze time like the button does, so the next
        // PauseIT resumes.
        pause.gameObject.SendMessage("OnApplicationPause", true);
        Assert.Equal(0f, Time.timeScale);
        pause.gameObject.SendMessage("OnApplicationPause", false);
        pause.PauseIT();
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void CheckpointSwapsItsMaterialAndNoAdsHidesTwoSecondsAfterEachShowing()
    {
        var check = Make<checkpoint>(c => c.render = c.gameObject.AddComponent<Renderer>());
        Contact(check, Thing("Player"));
        Assert.Equal(check.mat, check.render.material);
        var noAds = Make<NoADSAvai>();
        Run(1.5f);
        // Reactivating at 1.5 seconds restarts the two-second timer: 1.5 seconds later the notice
        // is still shown, and 2.1 seconds later it is hidden.
        noAds.gameObject.SetActive(false);
        noAds.gameObject.SetActive(true);
        Run(1.5f);
        Assert.True(noAds.gameObject.activeSelf);
        Run(0.6f);
        Assert.False(noAds.gameObject.activeSelf);
    }
}
