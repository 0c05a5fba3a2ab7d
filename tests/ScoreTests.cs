/*
 * Tests ScoreChecker: the countdown text, the gem and treasure counters, the star and Food awards
 * when ImDone runs, and the result buttons and next-level choice. Finished builds a checker, takes
 * the given pickups, calls ImDone and waits 3 seconds for the results.
 */
using UnityEngine;
using Xunit;

public class ScoreTests : Scene
{
    static ScoreChecker Finished(int gems, int gemsTaken, int treasureTaken, float time)
    {
        var score = Score(gems, time);
        EngineHost.Frame();
        for (int i = 0; i < gemsTaken; i++) score.GemsTaken();
        for (int i = 0; i < treasureTaken; i++) score.TreasureTaken();
        score.ImDone();
        Run(3);
        return score;
    }

    /// <summary>
    /// Counts how many of the three star images show the filled star sprite.
    /// </summary>
    static int Stars(ScoreChecker s) =>
        System.Array.FindAll(new[] { s.star1, s.star2, s.star3 }, i => i.overrideSprite == s.star).Length;

    [Fact]
    public void CountdownShowsMinutesAndSecondsAndStopsAtImDone()
    {
        var score = Score(2, 125);
        var late = Score(0, 119.7f);
        EngineHost.Frame();
        // The texts round down: 119.7 seconds shows "01:59", and 125 already shows "02:04" after
        // one frame.
        Assert.Equal(("02:04", "01:59"), (score.TimeText.text, late.TimeText.text));
        score.GemsTaken();
        score.TreasureTaken();
        Assert.Equal(("1/2", "1/3"), (score.Gems_Text_temp.text, score.Treasure_Text_temp.text));
        Run(1);
        Assert.Equal("02:03", score.TimeText.text);
        score.ImDone();
        Run(2);
        Assert.Equal("02:03", score.TimeText.text);
    }

    [Fact]
    public void ImDoneAwardsStarsFoodAndUnlocksTheNextLevelOnce()
    {
        Application.LoadLevel(2);
        var score = Finished(2, 2, 3, 60);
        Assert.Equal(3, Stars(score));
        Assert.Equal("3000", score.Total_Text.text);
        // A first completion with all pickups and time left gives 3 stars, 3000 Food, status 3 and
        // Level 1; a repeat pays 600 and leaves status and Level as they were.
        Assert.Equal((3000, 3, 1), (PlayerPrefs.GetInt("Food"), PlayerPrefs.GetInt("status"), PlayerPrefs.GetInt("Level")));
        score = Finished(2, 2, 3, 60);
        Assert.Equal("600", score.Total_Text.text);
        Assert.Equal((3600, 3, 1), (PlayerPrefs.GetInt("Food"), PlayerPrefs.GetInt("status"), PlayerPrefs.GetInt("Level")));
    }

    [Fact]
    public void GemStarNeedsNinetyPercentTreasureStarAllAndTimeStarTimeLeft()
    {
        // 9 of 10 gems is 90%, enough for the gem star, and pays 1000 Food, while 8 of 9 falls
        // short; 2 of 3 treasures and time 0 earn no other star.
        var score = Finished(10, 9, 2, 0);
        Assert.Equal(score.star, score.star1.overrideSprite);
        Assert.Equal(1, Stars(score));
        Assert.Equal(1000, PlayerPrefs.GetInt("Food"));
        score = Finished(9, 8, 3, 0);
        Assert.Null(score.star1.overrideSprite);
        Assert.Equal(score.star, score.star2.overrideSprite);
    }

    [Fact]
    public void ResultButtonsWaitForTheResultsAndNextShowsTheStoryFirst()
    {
        Application.LoadLevel(10);
        var score = Score(1, 60);
        EngineHost.Frame();
        score.ImDone();
        score.homeButton();
        // Before the 3-second wait, neither button leaves scene 10; Next instead steps through the
        // story, reaching Story4 and closing the results.
        score.Next();
        for (int i = 0; i < 3; i++) score.Next();
        Assert.Equal("Story4", score.st4.state);
        Assert.Equal("ScoreResult_Go", score.scoreAnim.state);
        score.Next();
        Assert.Equal(10, Application.loadedLevel);
        Run(3);
        score.Restartbutton();
        Assert.Equal(10, Application.loadedLevel);
        score.Next();
        // From scene 10, Next loads scene 1 with next_status 2; homeButton then stores 0 and shows
        // the loading panel.
        Assert.Equal((1, 2), (Application.loadedLevel, PlayerPrefs.GetInt("next_status")));
        score.homeButton();
        Assert.Equal(0, PlayerPrefs.GetInt("next_status"));
        Assert.True(score.sceneDest.loading_panel.activeSelf);
    }

    [Fact]
    public void NextLevelReturnsToTheWorldOfTheFinishedScene()
    {
        var score = Finished(1, 0, 0, 0);
        // Scene 9 maps to world 1, 17 to 2, 18 to 3, and both 33 and 40 to 4.
        foreach (var (scene, world) in new[] { (9, 1), (17, 2), (18, 3), (33, 4), (40, 4) })
        {
            Application.LoadLevel(scene);
            score.nextLevel();
            Assert.Equal(world, PlayerPrefs.GetInt("next_status"));
        }
    }
}
