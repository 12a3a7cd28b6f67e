/*
 * These tests drive the game only through Host.Do, as standard input would, and read the results
 * from the static Engine, Time and Input state. Each test's constructor reruns Setup and clicks
 * start, so every test begins from a freshly loaded MainScene. Parallel runs are disabled because
 * all tests share that static state. Helpers turn world heights into mouse pixels and step whole
 * frames at 1/60 s each.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
    static string[] Kinds = { "heart", "brk_heart", "hf_heart", "hf_heart2" };

    public GameTests()
    {
        Host.Setup();
        Host.Do("click start");
    }

    static GameObject Find(string name) => Engine.objects.Find(o => o.name == name);
    static Vector3 Player => Find("Player").transform.position;
    /// <summary>
    /// This inverts the Camera mapping: world y 7.5 becomes (7.5 + 22.5) * 20 = 600 pixels, and 600
    /// / 20 - 22.5 gives back 7.5.
    /// </summary>
    static void Mouse(float y) => Host.Do($"mouse {(y + 22.5f) * 20}");
    static void Frames(int n) => Host.Do($"frames {n}");

    // Steers onto the first heart of the kind until it is caught.
    static void Catch(string kind)
    {
        GameObject heart;
        while ((heart = Engine.objects.Find(o => o.tag == kind)) == null) Frames(1);
        // Keeps the mouse on the heart's height each frame until the heart leaves Engine.objects.
        while (Engine.objects.Contains(heart))
        {
            Mouse(heart.transform.position.y);
            Frames(1);
        }
        // Passes only if the heart vanished while still right of x = -15.
        Assert.True(heart.transform.position.x > -15);
        Frames(1);
    }

    [Fact]
    public void StartButtonLoadsMainScene()
    {
        Assert.Equal("MainScene", Engine.scene);
    }

    [Fact]
    public void EachKindOfHeartSpawnsOnItsTimer()
    {
        HashSet<GameObject> seen = new();
        for (int frame = 1; frame <= 590; frame++)
        {
            Frames(1);
            seen.UnionWith(Engine.objects.Where(o => Kinds.Contains(o.tag)));
            // No heart of any kind exists during the first 110 frames.
            if (frame == 110) Assert.Empty(seen);
        }
        // The expected counts follow the order of Kinds, for example 7 plain hearts in 590 frames.
        Assert.Equal(new[] { 7, 3, 4, 4 }, Kinds.Select(kind => seen.Count(o => o.tag == kind)));
    }

    [Fact]
    public void HeartsFlyLeftFromFifteenAndVanishPastMinusSixteen()
    {
        var speeds = new[] { 0.5f, 0.65f, 0.55f, 0.6f };
        Dictionary<GameObject, int> born = new();
        for (int frame = 0; frame < 600; frame++, Frames(1))
        {
            foreach (var o in Engine.objects.Where(o => Kinds.Contains(o.tag)))
            {
                // A heart is first seen one loop after the frame that spawned it, and it already
                // moved once in that frame. So with hf_heart's speed of 0.65, two frames after its
                // spawn it sits at 15 - 0.65 * 2 = 13.7.
                born.TryAdd(o, frame - 1);
                Assert.Equal(15 - speeds[Array.IndexOf(Kinds, o.tag)] * (frame - born[o]), o.transform.position.x, 3);
                Assert.InRange(o.transform.position.y, -20f, 20f);
            }
        }
        // Every heart first seen before frame 500 must be gone by frame 600.
        Assert.DoesNotContain(born, pair => pair.Value < 500 && Engine.objects.Contains(pair.Key));
        gameManager.Instance.endGame();
        // After endGame, 60 more frames must leave the listed output unchanged.
        Assert.Equal(Host.Do("frames 0"), Host.Do("frames 60"));
    }

    [Fact]
    public void PlayerFollowsTheMouseWithinTheBand()
    {
        // A mouse beyond ±20.5 world units leaves the player clamped at that edge.
        foreach (var (mouse, height) in new[] { (7.5f, 7.5f), (30f, 20.5f), (-30f, -20.5f) })
        {
            Mouse(mouse);
            Frames(1);
            Assert.Equal(height, Player.y, 3);
        }
    }

    [Fact]
    public void GoodCatchMovesRightAndBadCatchLeftButNotPastMinusTwelve()
    {
        Catch("hf_heart");
        Assert.Equal(-12f, Player.x);
        Catch("heart");
        Assert.Equal(-11f, Player.x);
        Catch("hf_heart2");
        Assert.Equal(-12f, Player.x);
    }

    [Fact]
    public void ReachingNineEndsTheGameAndStopsIt()
    {
        for (int frame = 0; frame < 20000 && Time.timeScale > 0; frame++, Frames(1))
        {
            // Targets the nearest plain heart not yet behind the player.
            var next = Engine.objects.Where(o => o.tag == "heart" && o.transform.position.x > Player.x - 1).OrderBy(o => o.transform.position.x).FirstOrDefault();
            if (next != null) Mouse(next.transform.position.y);
        }
        var shown = Host.Do("frames 1");
        Mouse(15f);
        // Once stopped, neither a mouse move nor 300 frames change anything shown.
        Assert.Equal(shown, Host.Do("frames 300"));
        Assert.Equal(0f, Time.timeScale);
        Assert.True(Find("last").activeSelf);
        Assert.Equal((9f, 0f), (Player.x, Player.y));
    }

    [Fact]
    public void MascotStaysPinned()
    {
        Frames(200);
        Assert.Equal(new Vector3(11.5f, 1f, 0f), Find("Mascot").transform.position);
    }

    [Fact]
    public void ClickOpensTheMessageBox()
    {
        Assert.False(Find("MessageBox").activeSelf);
        Host.Do("click message");
        Assert.True(Find("MessageBox").activeSelf);
    }
}
