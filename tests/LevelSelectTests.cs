/*
 * Exercises the level-select and world-map screens, the scene loaders and the quality managers.
 * Each test writes PlayerPrefs keys, builds components with Make and steps a frame with
 * EngineHost.Frame, then reads back buttons, sprites, active flags and render settings.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelSelectTests : Scene
{
    /// <summary>
    /// Generic so one helper serves both checker types; assign and starstatus are set by name
    /// through reflection because T is only known to be a Component.
    /// </summary>
    static T LevelButton<T>(int assign) where T : Component =>
        Make<T>(b =>
        {
            b.gameObject.AddComponent<Button>();
            b.GetType().GetField("assign").SetValue(b, assign);
            // The test writes the star count under this same key, "stars".
            b.GetType().GetField("starstatus").SetValue(b, "stars");
        });

    [Fact]
    public void LevelButtonsUnlockAtTheirLevelAndShowTheSavedStars()
    {
        PlayerPrefs.SetInt("Level", 3);
        PlayerPrefs.SetInt("stars", 2);
        // With Level 3 saved, assign 3 is expected enabled with star2 for 2 saved stars, and
        // assign 4 disabled with no sprite.
        var open = LevelButton<leveluichecker>(3);
        var locked = LevelButton<leveluichecker>(4);
        var main = LevelButton<leveluicheckerMain>(3);
        EngineHost.Frame();
        Assert.True(open.GetComponent<Button>().interactable);
        Assert.Equal(open.star2, open.GetComponent<Button>().image.overrideSprite);
        Assert.False(locked.GetComponent<Button>().interactable);
        Assert.Null(locked.GetComponent<Button>().image.overrideSprite);
        Assert.Equal(main.star2, main.mainImage.overrideSprite);
        // Only the button built after raising the count to 3 is checked for star3.
        PlayerPrefs.SetInt("stars", 3);
        var three = LevelButton<leveluichecker>(3);
        EngineHost.Frame();
        Assert.Equal(three.star3, three.GetComponent<Button>().image.overrideSprite);
    }

    [Fact]
    public void WorldMapsShowTheArtworkForTheSavedLevel()
    {
        // With Level 12 saved, the jungle and oasis images are expected to get a sprite while the
        // cliff image stays empty.
        PlayerPrefs.SetInt("Level", 12);
        var maps = Make<MainLevelProg>();
        EngineHost.Frame();
        Assert.Equal(maps.J8, maps.ImageJungle.overrideSprite);
        Assert.Equal(maps.O3, maps.ImageOasis.overrideSprite);
        Assert.Null(maps.ImageCliff.overrideSprite);
    }

    [Fact]
    public void LoadersShowAndHideTheirObjects()
    {
        var loader = Make<SceneLoader>(l => l.ob = new[] { Prefab("a"), Prefab("b") });
        EngineHost.Frame();
        Assert.True(loader.ob[1].activeSelf);
        Assert.False(loader.loading_panel.activeSelf);
        loader.Destroyer();
        Assert.False(loader.ob[0].activeSelf);
        Assert.True(loader.loading_panel.activeSelf);
        // Quality is set to 5 first, so the assertion shows DestroyAll dropping it to 0 and the
        // frame rate to 300 as soon as it is built.
        QualitySettings.SetQualityLevel(5, true);
        var all = Make<DestroyAll>(d => d.ob = new[] { new GameObject() });
        Assert.Equal((300, 0), (Application.targetFrameRate, QualitySettings.GetQualityLevel()));
        all.Destroy();
        Assert.False(all.ob[0].activeSelf);
    }

    [Fact]
    public void QualityManagersApplyTheSavedQualityAndLighting()
    {
        var light = new GameObject("Dlight") { tag = "Dlight" };
        PlayerPrefs.SetInt("Quality", 5);
        Make<QualityManagerCliff>();
        Assert.Equal((5, 1f), (QualitySettings.GetQualityLevel(), RenderSettings.ambientIntensity));
        Assert.True(light.activeSelf);
        PlayerPrefs.SetInt("Quality", 0);
        Make<QualityManagerCliff>();
        Assert.Equal((0, 1.3f), (QualitySettings.GetQualityLevel(), RenderSettings.ambientIntensity));
        Assert.False(light.activeSelf);
        light.SetActive(true);
        // The light is switched back on, so the final check shows the two managers turning it off
        // again, with quality 0, intensity 1.5 and ambient green 229/255.
        Make<QualityManagerVol>();
        QualitySettings.SetQualityLevel(5, true);
        Make<QualitymanagerNo>();
        EngineHost.Frame();
        Assert.Equal(0, QualitySettings.GetQualityLevel());
        Assert.Equal(1.5f, RenderSettings.ambientIntensity);
        Assert.Equal(229 / 255f, RenderSettings.ambientLight.g);
        Assert.False(light.activeSelf);
    }
}
