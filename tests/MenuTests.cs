/*
 * Tests the main menu built from MenuContiroller: the first-run quality choice from memory size,
 * intro and rating prompts counted across openings, and cloud-covered switches between world
 * views. It also covers world purchases paid in saved Food and the settings, ad and exit buttons.
 * Each Menu() call is a fresh opening that sees the PlayerPrefs left by earlier ones.
 */
using UnityEngine;
using Xunit;

public class MenuTests : Scene
{
    /// <summary>The menu as a scene saves it: intro, paths and rating prompt start hidden.</summary>
    static MenuContiroller Menu()
    {
        var menu = Make<MenuContiroller>();
        // These six start hidden, so each later assertion shows the menu itself turning them on.
        foreach (var hidden in new[] { menu.firstshow, menu.Rateus, menu.path1, menu.path2, menu.path3, menu.path4 })
            hidden.SetActive(false);
        EngineHost.Frame();
        return menu;
    }

    [Fact]
    public void OpeningPicksQualityShowsProgressAndOpensTheSavedView()
    {
        // 8192 MB of memory is expected to choose quality 5 and mark the High button on; Sound 1
        // means muted, giving volume 0.
        SystemInfo.systemMemorySize = 8192;
        PlayerPrefs.SetInt("Level", 8);
        PlayerPrefs.SetInt("Sound", 1);
        var menu = Menu();
        Assert.Equal(5, PlayerPrefs.GetInt("Quality"));
        Assert.Equal(menu.OnButton, menu.High.image.overrideSprite);
        Assert.Equal(0f, AudioListener.volume);
        Assert.True(menu.firstshow.activeSelf);
        // Level 8 is expected to show path2 but not path3 and to leave the Cliff button locked.
        Assert.True(menu.path2.activeSelf);
        Assert.False(menu.path3.activeSelf);
        Assert.False(menu.Cliff.interactable);
        menu.ob5.SetActive(false);
        // The test hides ob5 and expects it back by 1.8 seconds, with the left cloud leaving.
        Run(1.8f);
        Assert.True(menu.ob5.activeSelf);
        Assert.Equal("leftcloudgo", menu.cloudleftAnim.state);
        menu.Letsgo();
        Assert.False(menu.firstshow.activeSelf);
    }

    [Fact]
    public void QualityIsPickedOnlyOnTheFirstRunAndTheIntroOnlyTwice()
    {
        // 3072 MB picks quality 0, and a second opening with 8192 MB keeps 0 because the choice is
        // made once; the intro shows on the first two openings and not on the third.
        SystemInfo.systemMemorySize = 3072;
        Assert.True(Menu().firstshow.activeSelf);
        Assert.Equal(0, PlayerPrefs.GetInt("Quality"));
        SystemInfo.systemMemorySize = 8192;
        Assert.True(Menu().firstshow.activeSelf);
        Assert.Equal(0, PlayerPrefs.GetInt("Quality"));
        Assert.False(Menu().firstshow.activeSelf);
    }

    [Fact]
    public void WorldButtonsSwapTheViewsBehindTheClouds()
    {
        var menu = Menu();
        Run(1.7f);
        menu.JungleButton();
        Assert.Equal("leftcloudcome", menu.cloudleftAnim.state);
        // The swap happens behind the clouds: at 1.1 seconds ob1 is still hidden, by 1.3 it is
        // shown and ob5 hidden, and by 1.8 the right cloud is leaving.
        Run(1.1f);
        Assert.False(menu.ob1.activeSelf);
        Run(0.2f);
        Assert.True(menu.ob1.activeSelf);
        Assert.False(menu.ob5.activeSelf);
        Run(0.5f);
        Assert.Equal("rightcloudgo", menu.cloudrightAnim.state);
        menu.BackButton();
        Run(1.7f);
        Assert.False(menu.ob1.activeSelf);
        Assert.True(menu.ob5.activeSelf);
        // PurchasedStage 4 covers the volcano world, so volcanoButton opens its view rather than
        // the purchase prompt.
        PlayerPrefs.SetInt("PurchasedStage", 4);
        menu.volcanoButton();
        Run(1.7f);
        Assert.True(menu.ob4.activeSelf);
        menu.Setting();
        Run(1.7f);
        Assert.True(menu.SettingOb.activeSelf);
    }

    [Fact]
    public void BuyingAWorldSpendsFoodOrShowsTheLowBalancePanel()
    {
        PlayerPrefs.SetInt("Food", 500);
        var menu = Menu();
        menu.OasisButton();
        Assert.Equal("10000", menu.priceText.text);
        // With 500 Food against a price of 10000, nothing is spent; the prompt closes and the
        // low-balance panel flashes.
        menu.I_want_To_Go();
        Assert.Equal(500, PlayerPrefs.GetInt("Food"));
        Assert.Equal("Level_Purchase_Go", menu.Stage_Purchase_Anim.state);
        Assert.Equal("Low_Bal_Come_go", menu.menumanager.Low_Bal_Anim.state);
        PlayerPrefs.SetInt("Food", 12000);
        menu.OasisButton();
        menu.I_want_To_Go();
        // 12000 minus 10000 leaves 2000 and PurchasedStage becomes 1; pressing Oasis again then
        // opens its view after 1.3 seconds instead of the prompt.
        Assert.Equal(2000, PlayerPrefs.GetInt("Food"));
        Assert.Equal(1, PlayerPrefs.GetInt("PurchasedStage"));
        Assert.Equal("Successfully Done!", menu.SuccessText.text);
        Assert.Equal("2000", menu.FoodText.text);
        menu.OasisButton();
        Run(1.3f);
        Assert.True(menu.ob2.activeSelf);
        Assert.Equal("Level_Purchase_Go", menu.Stage_Purchase_Anim.state);
        menu.volcanoButton();
        Assert.Equal("30000", menu.priceText.text);
        Assert.Equal("Level_Purchase_Come", menu.Stage_Purchase_Anim.state);
        menu.NotWAntTogo();
        Assert.Equal("Level_Purchase_Go", menu.Stage_Purchase_Anim.state);
    }

    [Fact]
    public void SettingsSaveQualityAndSound()
    {
        var menu = Menu();
        menu.HighButton();
        // LowButton after HighButton saves quality 0 and swaps the On and Off sprites between the
        // two buttons.
        menu.LowButton();
        Assert.Equal(0, PlayerPrefs.GetInt("Quality"));
        Assert.Equal(menu.OnButton, menu.Low.image.overrideSprite);
        Assert.Equal(menu.OffButton, menu.High.image.overrideSprite);
        menu.MuteButton();
        Assert.Equal((1, 0f), (PlayerPrefs.GetInt("Sound"), AudioListener.volume));
        menu.UnMuteButton();
        Assert.Equal((0, 1f), (PlayerPrefs.GetInt("Sound"), AudioListener.volume));
        Assert.Equal(menu.OnButton, menu.unmute.image.overrideSprite);
    }

    [Fact]
    public void RatingShowsPastLevelTwoUntilRatedOrDismissedTwice()
    {
        PlayerPrefs.SetInt("Level", 2);
        // The prompt needs Level above 2; two rateLater presses stop it until Rateus is reset to
        // 0, and rate stores 1 and opens a web address.
        Assert.False(Menu().Rateus.activeSelf);
        PlayerPrefs.SetInt("Level", 3);
        var menu = Menu();
        Assert.True(menu.Rateus.activeSelf);
        menu.rateLater();
        Assert.False(menu.Rateus.activeSelf);
        Assert.True(Menu().Rateus.activeSelf);
        menu.rateLater();
        Assert.False(Menu().Rateus.activeSelf);
        PlayerPrefs.SetInt("Rateus", 0);
        menu = Menu();
        menu.rate();
        Assert.False(menu.Rateus.activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("Rateus"));
        Assert.StartsWith("https://", Application.openedURL);
    }

    [Fact]
    public void NoAdSaysSorryAndExitQuits()
    {
        var menu = Menu();
        menu.NoAD();
        Assert.Equal("Sorry! No Ads Are Available!", menu.SuccessText.text);
        Assert.Equal("Success_Come_go", menu.Success_Anim.state);
        menu.ExitMyGame();
        Assert.True(Application.quitAsked);
    }
}
