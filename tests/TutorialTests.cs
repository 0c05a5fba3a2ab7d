/*
 * Checks the tutorial, story, help, story-check and stop triggers against the runner level. Panels
 * freeze time while shown and resume on Igetit, each panel shows only once, and the stop triggers
 * halt the player.
 */
using UnityEngine;
using Xunit;

public class TutorialTests : Scene
{
    readonly Runner level;

    public TutorialTests() => level = new Runner();

    static Tutorial Panels()
    {
        var tut = Make<Tutorial>();
        tut.tut.SetActive(false);
        return tut;
    }

    [Fact]
    public void TutorialPanelsAdvanceAndShowEachOnlyOnce()
    {
        Application.LoadLevel(2);
        var tut = Panels();
        // Contact is sent to the trigger with the player's collider, the reverse of the runner
        // tests.
        var trigger = Make<TutorialScript_first>(t => t.tut = tut);
        Contact(trigger, level.player);
        Assert.True(tut.tut.activeSelf);
        Assert.Equal(0f, Time.timeScale);
        Assert.False(trigger.gameObject.activeSelf);
        tut.Igetit();
        Assert.Equal(1f, Time.timeScale);
        Assert.False(tut.tut.activeSelf);
        level.player.donthing = true;
        tut.ResumeGame();
        // donthing stays set for 0.9 seconds after ResumeGame and is cleared by 1.1, when the tut2
        // panel sprite is shown.
        Run(0.9f);
        Assert.True(level.player.donthing);
        Run(0.2f);
        Assert.False(level.player.donthing);
        Assert.Equal(tut.tut2, tut.tutImage.overrideSprite);
        tut.Igetit();
        var again = Panels();
        // A new panel built after the tutorial was finished stays hidden, so the once-only flag
        // outlives the component.
        again.tutorial();
        Assert.False(again.tut.activeSelf);
    }

    [Fact]
    public void FirstTimeStoryAndTutShowTheirPanelsThenResume()
    {
        var tut = Panels();
        var story = Make<FirstTimeStory>(s => (s.controller, s.tut, s.Cam) = (level.player, tut, level.cam.gameObject));
        var first = Make<FirstTimeTut>(f => f.tuto = Prefab("tuto"));
        EngineHost.Frame();
        // One frame of FirstTimeStory sets donthing, which blocks swipes until the story ends.
        Assert.True(level.player.donthing);
        story.nextStory();
        Assert.Equal(story.story2, story.storyImage.overrideSprite);
        // The second nextStory starts the camera's AudioSource and hides the story. About a second
        // later input returns and the first tutorial freezes time until Igetit, which also sets
        // the camera shake to 0.01.
        story.nextStory();
        Assert.True(level.cam.GetComponent<AudioSource>().isPlaying);
        Assert.False(story.gameObject.activeSelf);
        Run(1.1f);
        Assert.False(level.player.donthing);
        Assert.True(first.tuto.activeSelf);
        Assert.Equal(0f, Time.timeScale);
        first.Igetit();
        Assert.Equal((1f, 0.01f), (Time.timeScale, first.camS.shakeAmount));
        Assert.False(first.tuto.activeSelf);
    }

    [Fact]
    public void HelpStoryAndStopsActOnce()
    {
        var help = Make<HelpSCript>(h => h.helppanel = Prefab("help"));
        Contact(help, level.player);
        Assert.True(help.helppanel.activeSelf);
        help.Igetit();
        Assert.False(help.helppanel.activeSelf || help.gameObject.activeSelf);
        var first = Make<StoryChecker>(s => s.ss = Prefab("ss"));
        EngineHost.Frame();
        Assert.True(first.ss.activeSelf);
        // The second StoryChecker's ss stays inactive, so the story shows once.
        var second = Make<StoryChecker>(s => s.ss = Prefab("ss"));
        EngineHost.Frame();
        Assert.False(second.ss.activeSelf);
        Swipe(0, 0);
        var stop = Make<StopMove>(s => (s.player, s.playerAnim, s.Firsttime) = (level.player, level.anim, true));
        var halt = Make<StopPLayer>(s => (s.player, s.playerAnim, s.Firsttime) = (level.player, level.anim, true));
        Contact(stop, level.player);
        Assert.Equal((0f, "Leverup", "plateup"), (level.player.hor, stop.leverAnim.state, stop.plateAnim.state));
        level.player.hor = 1;
        // With Firsttime set, StopMove stops the player once and a second contact leaves hor at 1;
        // StopPLayer also stops the player and sets idlestate.
        Contact(stop, level.player);
        Assert.Equal(1f, level.player.hor);
        Contact(halt, level.player);
        Assert.Equal(0f, level.player.hor);
        Assert.True(level.anim.GetBool("idlestate"));
    }
}
