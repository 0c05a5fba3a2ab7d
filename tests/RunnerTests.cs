using UnityEngine;
using Xunit;

public class RunnerTests : Scene
{
    [Fact]
    public void TapStartsTheRunAndSwipesMoveBetweenLanes()
    {
        var level = new Runner();
        Swipe(0, 0);
        Assert.Equal(1, level.player.hor);
        Assert.True(level.tiger.GetComponent<Animator>().GetBool("run"));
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
}
