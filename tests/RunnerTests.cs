/*
 * Drives the runner level built by Runner with taps, swipes, trigger contacts and simulated time.
 * It checks the player, the tiger, the ScoreChecker, the camera and the story path followed by
 * CameraSplineController. A tap starts the run, so most tests begin with Swipe(0, 0).
 */
using UnityEngine;
using Xunit;

public class RunnerTests : Scene
{
    readonly Runner level;

    /// <summary>
    /// xUnit makes a new instance for each test, so every test gets a fresh level after the base
    /// constructor has reset the host.
    /// </summary>
    public RunnerTests() => level = new Runner();

    [Fact]
    public void TapStartsTheRunAndSwipesMoveJumpAndSlide()
    {
        Swipe(0, 0);
        Assert.Equal(1, level.player.hor);
        Assert.True(level.tiger.GetComponent<Animator>().GetBool("run"));
        // A 200-pixel swipe beats minSwipeDistX 50; after one second the player is expected near
        // lane x 2.5 and more than 5 units forward.
        Swipe(200, 0);
        Run(1);
        Assert.Equal(2.5f, level.player.transform.position.x, 1);
        Assert.True(level.player.transform.position.z > 5);
        Swipe(0, 200);
        Run(0.1f);
        Assert.True(level.player.transform.position.y > 0.5f);
        Run(2);
        Swipe(0, -200);
        Assert.True(level.anim.GetBool("slide"));
        Run(1.1f);
        Assert.False(level.anim.GetBool("slide"));
    }

    [Fact]
    public void SwipesPastTheEdgeLaneOrWhileDonthingAreIgnored()
    {
        Swipe(0, 0);
        Swipe(-200, 0);
        // Lanes stop at -2.5, so the second left swipe leaves sideDist unchanged.
        Swipe(-200, 0);
        Assert.Equal(-2.5f, level.player.sideDist);
        level.player.donthing = true;
        Swipe(200, 0);
        Assert.Equal(-2.5f, level.player.sideDist);
    }

    [Fact]
    public void GemsAndTreasureCountAndShowTheirEffects()
    {
        var gem = Thing("Gems");
        Contact(level.player, gem);
        Assert.False(gem.gameObject.activeSelf);
        // Score(2, 60) sets two gems, so one pickup reads "1/2"; the treasure count is out of 3.
        Assert.Equal("1/2", level.score.Gems_Text_temp.text);
        Assert.Equal(1, EngineHost.Active("GemEffect"));
        Contact(level.player, Thing("Treasure"));
        Assert.Equal("1/3", level.score.Treasure_Text_temp.text);
        Assert.Equal(1, EngineHost.Active("TreasureEffect"));
    }

    [Fact]
    public void GemPitchRisesWhileGemsComeWithinASecondThenResets()
    {
        Contact(level.player, Thing("Gems"));
        Run(0.5f);
        Contact(level.player, Thing("Gems"));
        // A second gem within a second raises the pitch from 1 to 1.02; a gap of 1.1 seconds
        // resets it to 1.
        Assert.Equal(1.02f, level.player.audioGems.pitch, 3);
        Run(1.1f);
        Contact(level.player, Thing("Gems"));
        Assert.Equal(1f, level.player.audioGems.pitch, 3);
    }

    [Fact]
    public void FinishLineStopsTheRunAndCallsImDoneASecondLater()
    {
        Swipe(0, 0);
        Contact(level.player, Thing("FinishLine"));
        Assert.Equal(0, level.player.hor);
        Assert.True(level.anim.GetBool("idlestate"));
        Run(0.9f);
        // ScoreResult_Come shows that ImDone ran; it is still unset at 0.9 seconds and set by 1.1.
        Assert.Null(level.score.scoreAnim.state);
        Run(0.2f);
        Assert.Equal("ScoreResult_Come", level.score.scoreAnim.state);
    }

    [Fact]
    public void DangerLeavesARagdollAndEndsTheRun()
    {
        Swipe(0, 0);
        Contact(level.player, Thing("Danger"));
        // Expects two active Ragdoll-tagged objects: the one Runner creates and one more left by
        // the death.
        Assert.Equal(2, EngineHost.Active("Ragdoll"));
        Assert.False(level.player.gameObject.activeSelf);
        Assert.Equal("gameover", level.gameOver.state);
        Assert.True(level.tiger.GetComponent<Animator>().GetBool("finishmove"));
    }

    [Fact]
    public void MonkeysAttackAndAreBeatenOnlyDuringASlide()
    {
        var monkey = Monkey();
        var body = monkey.GetComponentInParent<Animator>();
        Swipe(0, 0);
        var fightGo = Thing("FightGo");
        fightGo.transform.parent = body.transform;
        Contact(level.player, fightGo);
        Assert.True(body.GetBool("Attack"));
        Swipe(0, -200);
        Contact(level.player, monkey);
        // The monkey is beaten only during a slide: Food rises to 5 and its collider turns off.
        // After the slide ends, the next monkey kills the player, pays nothing and shakes the
        // camera by 0.5.
        Assert.Equal(5, PlayerPrefs.GetInt("Food"));
        Assert.False(monkey.look);
        Assert.True(body.GetBool("die"));
        Assert.False(monkey.GetComponent<BoxCollider>().enabled);
        Assert.Equal(1, EngineHost.Active("FightEffect"));
        Run(1.1f);
        Contact(level.player, Monkey());
        Assert.Equal(5, PlayerPrefs.GetInt("Food"));
        Assert.False(level.player.gameObject.activeSelf);
        Assert.True(level.cam.GetComponent<CamShake>().enabled);
        Assert.Equal(0.5f, level.cam.GetComponent<CamShake>().shake);
    }

    [Fact]
    public void StoneFallBreaksTheRockAndStopsTheTiger()
    {
        Swipe(0, 0);
        Contact(level.player, Thing("StoneFall"));
        Assert.Equal("brokenrock", level.player.StoneAnim.state);
        Assert.True(level.tiger.GetComponent<Animator>().GetBool("idle"));
    }

    [Fact]
    public void DonothingStartsTheStoryPathThatTheCameraFollows()
    {
        var path = new GameObject("Path").transform;
        foreach (var z in new[] { 10f, 20f, 30f })
            new GameObject("Node").transform.parent = path;
        path.GetChild(1).position = new Vector3(5, 2, 20);
        path.GetChild(2).position = new Vector3(0, 4, 30);
        var mover = Make<CameraSplineController>(c => (c.SplineRoot, c.Duration) = (path, 2));
        (level.player.camController, level.cam.storyModer) = (mover, mover.transform);
        Swipe(0, 0);
        // Donothing hands control to the story path, so the right swipe that follows leaves
        // sideDist at 0.
        Contact(level.player, Thing("Donothing"));
        Swipe(200, 0);
        Assert.Equal(0, level.player.sideDist);
        // With Duration 2 and three nodes, the mover is near the middle node after about 0.96
        // seconds; afterwards it rests on the last node, and the camera follows it there.
        Run(0.96f);
        Assert.True((mover.transform.position - new Vector3(5, 2, 20)).magnitude < 0.05f);
        Run(4);
        Assert.Equal(new Vector3(0, 4, 30), mover.transform.position);
        Assert.True((level.cam.transform.position - new Vector3(0, 4, 30)).magnitude < 0.1f);
    }

    [Fact]
    public void StoryPathFacesItsWayWhenTangentAndStartsAgainWhenLooping()
    {
        var path = new GameObject("Path").transform;
        for (int i = 0; i < 3; i++)
        {
            var node = new GameObject("Node").transform;
            (node.parent, node.position) = (path, new Vector3(10 * i, 0, 0));
        }
        var mover = Make<CameraSplineController>(c => (c.SplineRoot, c.Duration, c.OrientationMode, c.WrapMode) = (path, 2, eOrientationMode2.TANGENT, eWrapMode2.LOOP));
        mover.FollowSpline();
        Run(0.5f);
        // TANGENT mode points the mover's forward axis along the path, here +x. With LOOP, the 2.5
        // seconds elapsed wrap to 0.5 of a 2-second run, a quarter of the 0 to 20 path, so x is
        // near 5.
        Assert.True((mover.transform.rotation * new Vector3(0, 0, 1) - new Vector3(1, 0, 0)).magnitude < 0.01f);
        Run(2);
        Assert.InRange(mover.transform.position.x, 4, 6);
    }
}
