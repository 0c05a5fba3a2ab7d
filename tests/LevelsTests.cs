/*
 * Runs the sky and swim levels through touches, holds and trigger contacts, checking lane
 * movement, gem pickup, the finish sequence and death. The constructor gives every test a GameOver
 * animator and a one-gem, 60-second ScoreChecker.
 */
using UnityEngine;
using Xunit;

public class LevelsTests : Scene
{
    readonly Animator gameOver;
    readonly ScoreChecker score;

    public LevelsTests()
    {
        gameOver = new GameObject("GameOver") { tag = "GameOver" }.AddComponent<Animator>();
        score = Score(1, 60);
    }

    [Fact]
    public void SkyRunnerSwitchesThreeLanesAndFinishStopsTheGround()
    {
        var ground = Make<groundmoveup>();
        // minSwipeDistX 50 is below the 200-pixel swipes, so both count; the SkyGem prefab starts
        // inactive and the gem check counts it becoming active.
        var sky = Make<PlayerController_sky>(p => (p.gg, p.score, p.minSwipeDistX, p.Gemshine) = (ground, score, 50, Prefab("SkyGem")));
        EngineHost.Frame();
        Swipe(200, 0);
        Swipe(200, 0);
        Assert.Equal(1f, sky.sideDist);
        Run(1);
        Assert.Equal(1f, sky.transform.position.x, 2);
        Contact(sky, Thing("Gems"));
        Assert.Equal((1, "1/1"), (EngineHost.Active("SkyGem"), score.Gems_Text_temp.text));
        Contact(sky, Thing("FinishLine"));
        // speed is static on groundmoveup, so it is read from the type; after the finish it is 2,
        // and it drops to 0 about a second later when the results animation starts.
        Assert.Equal(2f, groundmoveup.speed);
        Run(1.1f);
        Assert.Equal(0f, groundmoveup.speed);
        Assert.Equal("ScoreResult_Come", score.scoreAnim.state);
        Contact(sky, Thing("Danger"));
        Assert.False(sky.gameObject.activeSelf);
        Assert.Equal("gameover", gameOver.state);
    }

    [Fact]
    public void SwimmerRisesWhileHeldSinksWhenReleasedAndDriftsToTheEnd()
    {
        var back = Make<BackgroundMove>(b =>
        {
            b.gameObject.AddComponent<Renderer>();
            // Disabled here so GameStart can be seen enabling it and FinishLine disabling it
            // again.
            b.enabled = false;
        });
        var swim = Make<SwimMovement>(s => (s.backMove, s.score, s.Gemshine) = (back.gameObject, score, Prefab("SwimGem")));
        // The end point sits far ahead at x 100, so after the finish the swimmer moves more than
        // 10 units toward it within 1.1 seconds.
        swim.reachthere.position = new Vector3(100, 0, 0);
        EngineHost.Frame();
        swim.GameStart();
        Assert.True(back.enabled && swim.playerAnim.GetBool("swim"));
        swim.Swim();
        Run(0.5f);
        var high = swim.transform.position;
        Assert.True(high.y > 1 && high.x > 2.9f);
        swim.NotSwim();
        Run(1);
        Assert.True(swim.transform.position.y < high.y);
        Contact(swim, Thing("Gems"));
        Assert.Equal((1, "1/1"), (EngineHost.Active("SwimGem"), score.Gems_Text_temp.text));
        Contact(swim, Thing("FinishLine"));
        Assert.False(back.enabled);
        var x = swim.transform.position.x;
        Run(1.1f);
        Assert.Equal("ScoreResult_Come", score.scoreAnim.state);
        Assert.True(swim.transform.position.x > x + 10);
        Contact(swim, Thing("Danger"));
        Assert.False(swim.gameObject.activeSelf);
        Assert.Equal("gameover", gameOver.state);
    }
}
