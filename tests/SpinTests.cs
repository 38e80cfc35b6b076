/*
 * Plays one spin and checks that the reward lands under the head and is credited. After a restart,
 * the twelve-hour cooldown blocks a spin until the offer video clears S1 and reloads the scene.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class SpinTests
{
    [Fact]
    public void ATouchOnTheButtonSpinsOnceAndTheSegmentUnderTheHeadIsTheReward()
    {
        Game.New();
        // A touch at (2, 2) starts no spin, so the 50 segment stays at (0, 3, 0); the touch at (0,
        // 0) does start one.
        Game.Play("wait 2.1", "click Menu.Spin", "wait 0.1", "touch 2 2", "wait 1");
        Assert.Equal(new Vector3(0, 3, 0), Game.Object("50").transform.position);
        Game.Play("touch 0 0", "wait 1");
        Assert.NotEqual(new Vector3(0, 3, 0), Game.Object("50").transform.position);
        Game.Play("wait 9");
        string reward = Game.Text("txtReward");
        Vector3 head = Game.Object("SpinHead").transform.position;
        // The reward must be a segment within 1.15 of the head on both axes.
        Assert.Contains(reward, new[] { "50", "100", "150", "200", "250", "300", "400", "500" }.Where(name =>
            Math.Abs(Game.Object(name).transform.position.x - head.x) < 1.15 && Math.Abs(Game.Object(name).transform.position.y - head.y) < 1.15));
        Assert.True(Game.Shown("imgWin"));
        Assert.Equal(int.Parse(reward), Game.Coins());
        Assert.True(PlayerPrefs.HasKey("S1"));

        Game.Restart();
        Game.Play("wait 2.1", "click Menu.Spin", "wait 0.1");
        Assert.StartsWith("11:59:", Game.Text("txtGiftTimer"));
        Vector3 before = Game.Object("50").transform.position;
        Game.Play("touch 0 0", "wait 1");
        Assert.Equal(before, Game.Object("50").transform.position);

        Game.Play("click Spin.ShowOffer");
        Assert.True(Game.Shown("imgShowVideoOffer"));
        Assert.Contains("load scene Spin", Game.Play("click Spin.ShowVideo"));
        Assert.False(PlayerPrefs.HasKey("S1"));
        Game.Play("wait 0.1", "touch 0 0", "wait 10");
        Assert.True(Game.Shown("imgWin"));
        // After the second spin, ShowOffer loads the Menu instead of offering a video.
        Assert.Contains("load scene Menu", Game.Play("click Spin.ShowOffer"));
    }
}
