/*
 * Tests game behaviours by building objects with Make, advancing simulated time through Run or
 * EngineHost.Frame, firing collisions with Contact, and then checking positions, animator flags,
 * sounds and counts from EngineHost.Active. Each test builds its own objects and alternates time
 * steps, contacts and assertions, so later checks depend on what earlier steps left behind. Most
 * assertions use a distance tolerance or a rounding precision rather than exact equality.
 */
using UnityEngine;
using Xunit;

public class WorldTests : Scene
{
    /// <summary>
    /// Distance between two points, compared against a small tolerance because positions reached
    /// over many simulated frames are not exact.
    /// </summary>
    static float Near(Vector3 a, Vector3 b) => (a - b).magnitude;

    [Fact]
    public void TigerFollowsTheLaneAttacksAfterFinishMoveAndStops()
    {
        var player = new GameObject("Player").transform;
        // The Animator is added inside the setup so that the idle flag can be read from it at the
        // end of the test.
        var tiger = Make<AkumaScript>(a => { a.gameObject.AddComponent<Animator>(); a.Player = player; });
        player.position = new Vector3(2.5f, 0, 10);
        Run(1);
        // After a second of running, the tiger is still at the origin because RunAkuma has not
        // been called yet.
        Assert.Equal(Vector3.zero, tiger.transform.position);
        tiger.RunAkuma();
        Run(4);
        // After four seconds the tiger is checked within 0.05 of (2.24, 0.28, 8.5), while the
        // player stands at (2.5, 0, 10).
        Assert.True(Near(tiger.transform.position, new Vector3(2.24f, 0.28f, 8.5f)) < 0.05f);
        player.position = new Vector3(0.9f, 0, 10);
        Run(4);
        // With the player at x = 0.9, the tiger ends at x = 0 to one decimal place, so before
        // FinishMove it does not simply copy the player's x.
        Assert.Equal(0f, tiger.transform.position.x, 1);
        tiger.FinishMove();
        Run(4);
        // Once FinishMove has been called, the tiger is checked at the player's exact x of 0.9,
        // with z at 8.
        Assert.True(Near(tiger.transform.position, new Vector3(0.9f, 0.28f, 8)) < 0.05f);
        Contact(tiger, Thing("stoptiger"));
        Assert.True(tiger.GetComponent<Animator>().GetBool("idle"));
    }

    [Fact]
    public void BearAndPantherRunSmashWithPooledEffectsAndStop()
    {
        new GameObject("Player") { tag = "Player" };
        var bear = Make<BearScript>(b =>
        {
            b.gameObject.AddComponent<AudioSource>();
            (b.speed, b.barrel, b.bamboo, b.Fight) = (5, Prefab("BarrelFx"), Prefab("BambooFx"), Prefab("FightFx"));
        });
        var panther = Make<PantherSCript>(p =>
        {
            p.gameObject.AddComponent<AudioSource>();
            p.gameObject.AddComponent<BoxCollider>();
            (p.speed, p.shine) = (5, Prefab("MonkeyFx"));
        });
        // Advances a single frame before either mover is started.
        EngineHost.Frame();
        bear.StartMove();
        panther.StartMove();
        Run(1);
        // A speed of 5 for one second gives z = 5, checked to one decimal place.
        Assert.Equal(5f, bear.transform.position.z, 1);
        var barrel = Thing("Barrel");
        Contact(bear, barrel);
        Contact(bear, Thing("Bamboo"));
        Assert.False(barrel.gameObject.activeSelf);
        // The three effect counts are compared at once as a tuple, each expected to be 1.
        Assert.Equal((1, 1, 1), (EngineHost.Active("BarrelFx"), EngineHost.Active("FightFx"), EngineHost.Active("BambooFx")));
        // The barrel and bamboo contacts each added one entry to the played list of the bear's
        // AudioSource.
        Assert.Equal(2, bear.GetComponent<AudioSource>().played.Count);
        var monkey = Monkey();
        Contact(panther, monkey);
        Assert.False(monkey.look);
        Assert.True(monkey.GetComponentInParent<Animator>().GetBool("die"));
        Assert.False(monkey.GetComponent<BoxCollider>().enabled);
        // The food counter in PlayerPrefs is expected to stay 0 after the monkey contact.
        Assert.Equal((1, 0), (EngineHost.Active("MonkeyFx"), PlayerPrefs.GetInt("Food")));
        Contact(bear, Thing("BearStop"));
        Contact(panther, Thing("PantherStop"));
        Run(1);
        // One more second after the stop contacts leaves both animals at z = 5, so those contacts
        // halted them.
        Assert.Equal(5f, bear.transform.position.z, 1);
        Assert.Equal(5f, panther.transform.position.z, 1);
    }

    [Fact]
    public void DangerEndsTheRunAndFinishGameDropsTheRigidbodiesOnce()
    {
        var level = new Runner();
        var side = Make<CameraController>(c => { c.gameObject.AddComponent<Camera>(); c.Player = level.player.transform; });
        var danger = Make<DangerScript>(d => (d.Player, d.ragdoll) = (level.player.gameObject, level.player.ragdoll));
        EngineHost.Frame();
        Contact(danger, level.player);
        Assert.Equal(2, EngineHost.Active("Ragdoll"));
        // Unity's bool conversion of an Object is false once the object has been destroyed.
        Assert.False(level.player);
        Assert.Equal("gameover", level.gameOver.state);
        Assert.Equal(0.5f, level.cam.GetComponent<CamShake>().shake);
        Run(1);
        var rock = new GameObject("Rock").AddComponent<Rigidbody>();
        (rock.useGravity, rock.isKinematic) = (false, true);
        var finish = Make<FinishGame>(f => (f.Akuma, f.ob, f.ob1, f.player) = (level.tiger, new[] { rock }, Prefab("ob1"), level.player));
        Contact(finish, Thing("Player"));
        Assert.True(finish.ob1.activeSelf);
        Assert.Equal(0.5f, Time.timeScale);
        Assert.True(level.tiger.GetComponent<Animator>().GetBool("idle"));
        // After 1.7 seconds the time scale is back to 1, but the rock is still kinematic.
        Run(1.7f);
        Assert.Equal(1f, Time.timeScale);
        Assert.True(rock.isKinematic);
        // At 2.5 seconds in total, the rock has gravity and is no longer kinematic.
        Run(0.8f);
        Assert.True(rock.useGravity && !rock.isKinematic);
        Contact(finish, Thing("Player"));
        Run(2.5f);
        // The second Player contact adds no further sound, so the finish sequence plays only once.
        Assert.Single(finish.doe.played);
    }

    /// <summary>
    /// Three separate instances under one tag, used as a pool whose active members
    /// EngineHost.Active counts.
    /// </summary>
    static GameObject[] Three(string tag) => new[] { Prefab(tag), Prefab(tag), Prefab(tag) };

    [Fact]
    public void PassedSegmentsMoveAheadWithHazardsTreasureGemsAndFinish()
    {
        // The thresholds set here are FirstT = 2, SecondT = 5, ThirdT = 6 and GameEnd = 4.
        var manager = Make<positionManger>(m =>
        {
            (m.ob, m.ob1, m.obT) = (Three("Hazard"), Three("Hazard1"), Three("Chest"));
            (m.FirstT, m.SecondT, m.ThirdT, m.GameEnd) = (2, 5, 6, 4);
            (m.obG, m.obG1, m.obG2, m.finish) = (Prefab("Gems"), Prefab("Gems"), Prefab("Gems2"), Prefab("Finish"));
        });
        manager.tt.position = new Vector3(0, 0, 100);
        var segment = Thing("circularmaountain");
        Contact(manager, segment);
        // A contact moves the passed segment to the tt anchor.
        Assert.Equal(manager.tt.position, segment.transform.position);
        Assert.Equal((0, 0), (EngineHost.Active("Hazard"), EngineHost.Active("Chest")));
        Contact(manager, segment);
        // The hazard count is only bounded to 1 or 2, not fixed.
        Assert.InRange(EngineHost.Active("Hazard"), 1, 2);
        Assert.Equal((1, 1), (EngineHost.Active("Chest"), EngineHost.Active("Gems2")));
        var other = Thing("circularmaountain1");
        Contact(manager, other);
        Assert.Equal(manager.tt1.position, other.transform.position);
        // After the contact with the other segment, no chest is active.
        Assert.Equal(0, EngineHost.Active("Chest"));
        Assert.InRange(EngineHost.Active("Hazard1"), 1, 2);
        Assert.Equal(1, EngineHost.Active("Gems"));
        Assert.False(manager.finish.activeSelf);
        Contact(manager, other);
        // The fourth contact overall is the first one that shows the finish object, with GameEnd
        // set to 4.
        Assert.True(manager.finish.activeSelf);
    }

    [Fact]
    public void MoversFaceFlyMoveAndShow()
    {
        var player = new GameObject("Player") { tag = "Player" }.transform;
        player.position = new Vector3(5, 0, 5);
        var fish = Make<FishScript>();
        var monkey = Make<Monkeyscript>();
        var cave = Make<MoveBetweenCave>(c => (c.p1, c.p2, c.speed, c.transform.rotation) = (-2, 2, 4, Quaternion.Euler(0, -90, 0)));
        var birds = new[] { Make<birdfly>(), Make<birdfly>() };
        var ground = Make<groundmoveup>();
        var wheel = Make<roundmove>(r => r.n = 90);
        var back = Make<BackgroundMove>(b => { b.gameObject.AddComponent<Renderer>(); b.scrollSpeed = 0.5f; });
        var plate = Make<floatingplate>(f => { Prefab("plate").transform.parent = f.transform; f.time = 1; });
        EngineHost.Frame();
        // Rotating the forward axis gives the facing direction; with the player at (5, 0, 5), the
        // fish faces 45 degrees to the right.
        Assert.True(Near(fish.transform.rotation * new Vector3(0, 0, 1), new Vector3(0.707f, 0, 0.707f)) < 0.01f);
        player.position = new Vector3(-5, 0, 5);
        monkey.look = false;
        birds[0].fakefly = true;
        Run(1.2f);
        Assert.True(Near(fish.transform.rotation * new Vector3(0, 0, 1), new Vector3(-0.707f, 0, 0.707f)) < 0.01f);
        // With look turned off, the monkey keeps its earlier heading and does not turn toward the
        // moved player.
        Assert.True(Near(monkey.transform.rotation * new Vector3(0, 0, 1), new Vector3(0.707f, 0, 0.707f)) < 0.01f);
        Assert.True(birds[1].transform.position.x < -20);
        Assert.InRange(cave.transform.position.x, -1f, -0.6f);
        Assert.Equal(14.64f, ground.transform.position.y, 1);
        // With n = 90, the wheel's local x axis is expected to point straight up after 1.2
        // seconds.
        Assert.True(Near(wheel.transform.rotation * new Vector3(1, 0, 0), new Vector3(0, 1, 0)) < 0.01f);
        Assert.Equal(0.61f, back.renderer.material.mainTextureOffset.x, 2);
        // The plate's child is active after 1.2 seconds, which is past the plate's time of 1.
        Assert.True(plate.transform.GetChild(0).gameObject.activeSelf);
        Run(1);
        // One second later the cave mover is on the positive side of its range from p1 = -2 to p2
        // = 2.
        Assert.InRange(cave.transform.position.x, 0.6f, 1f);
    }

    [Fact]
    public void CamerasFollowTheirTargetsAndShake()
    {
        var level = new Runner();
        var side = Make<CameraController>(c => { c.gameObject.AddComponent<Camera>(); (c.Player, c.camView) = (level.player.transform, true); });
        var swim = Make<CameraSwim>(c => c.Player = level.player.transform);
        var shake = Make<CameraShake>();
        Swipe(0, 0);
        Run(1);
        level.player.hor = 0;
        Run(3);
        var p = level.player.transform.position;
        // The side camera is checked beside and ahead of the player, at (10, 2, z + 2), within
        // 0.3.
        Assert.True(Near(side.transform.position, new Vector3(10, 2, p.z + 2)) < 0.3f);
        Assert.InRange(side.GetComponent<Camera>().fieldOfView, 45, 50);
        Assert.True(Near(level.cam.transform.position, new Vector3(0, 4, p.z - 2.5f)) < 0.3f);
        Assert.Equal(6f, swim.transform.position.x, 1);
        Assert.True(shake.camTransform.position.magnitude > 0);
        var camShake = level.cam.GetComponent<CamShake>();
        (camShake.enabled, camShake.shake) = (true, 0.5f);
        EngineHost.Frame();
        // After one frame with shake set to 0.5, the camera's local x has moved off zero.
        Assert.NotEqual(0f, camShake.transform.localPosition.x);
        Run(0.6f);
        // After 0.6 seconds the shake has ended and the local x is back at 0.
        Assert.Equal(0f, camShake.transform.localPosition.x);
        side.Player = null;
        side.ChangeTranform();
        // ChangeTranform sets Player back to the level's player transform when Player has been
        // cleared to null.
        Assert.Equal(level.player.transform, side.Player);
    }
}
