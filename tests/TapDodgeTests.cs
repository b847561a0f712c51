/*
 * Drives the tap, dodge and obstacle scenes through the HostTest runner and checks what the player
 * sees and what gets saved. Each test loads a scene by name, feeds scripted taps, clicks and waits
 * through Run, then reads positions, UI text, stored scores and the balance. Private component
 * fields are read by reflection, so the expected paths come from each component's own settings.
 */
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The tap and dodge modes with their results, and the movers their obstacles rest on.
public class TapDodgeTests : HostTest
{
    static T[] All<T>() where T : Component => UnityEngine.Object.FindObjectsOfType<T>();

    /// <summary>
    /// Reads a non-public instance field by reflection; a misspelled name makes GetField return
    /// null, so the call throws instead of yielding a default.
    /// </summary>
    static T Field<T>(object target, string name) =>
        (T)target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(target);

    [Fact]
    public void TapsJumpStarsScoreAndAFallEndsTheRun()
    {
        Load("2");
        Rigidbody2D body = Find<Rigidbody2D>("Player");
        // The player stays kinematic until the first tap, so nothing falls before play starts.
        Assert.True(body.isKinematic);
        int obstacles = All<TapObsDestroy>().Length;

        Run("tap");
        Assert.False(body.isKinematic);
        Assert.InRange(body.velocity.y, 6.5f, 7f);
        // Two more taps keep the player in the air long enough for the score to reach 1 and for
        // more obstacles to appear.
        Run("wait 0.2", "tap", "wait 0.2", "tap", "wait 0.6");
        Assert.Equal("1", Find<Text>("Score").text);
        Assert.True(All<TapObsDestroy>().Length > obstacles);

        Run("wait 4");
        Assert.Equal(1, SaveTapScore.LoadTapScore());
        Assert.Equal(1, ShopData.LoadBalance());
        Assert.Equal("GameOver2", Scene);
        Assert.Equal("1", Find<Text>("Score").text);
        Assert.Equal("1", Find<Text>("Best").text);
        Run("click Restart");
        Assert.Equal("2", Scene);
    }

    [Fact]
    public void DodgeClimbsSteersOnTapsAndSpeedsUpAfterTenSeconds()
    {
        Load("3");
        Transform player = GameObject.Find("Player").transform;
        float y = player.position.y;
        Run("wait 0.5");
        // A rise of 1.5 over 0.5 s means a climb of 3 units per second.
        Assert.Equal(1.5f, player.position.y - y, 3);
        Assert.Equal(0f, player.eulerAngles.z);

        Run("tap", "wait 0.3");
        Assert.Equal(315f, player.eulerAngles.z, 2);
        Run("wait 0.7", "tap", "wait 0.6");
        // Euler angles run from 0 to 360, so 315 is a 45-degree turn one way, and the second tap
        // swings the player to 45 the other way.
        Assert.Equal(45f, player.eulerAngles.z, 2);

        // Brings the total elapsed time to 10.9 s, past the ten-second mark, after which the climb
        // measures 3.5 units per second.
        Run("wait 8.8");
        y = player.position.y;
        Run("wait 1");
        Assert.Equal(3.5f, player.position.y - y, 3);
        Assert.Equal("12", Find<Text>("Score").text);
    }

    [Fact]
    public void DodgeStarPaysAndAnEnemyEndsTheRunWithLastAndBest()
    {
        DodgeController best = GameObject.Prefab("Best").AddComponent<DodgeController>();
        best.dodgeHighScore = 5;
        SaveDodgeScore.Score(best);
        SaveBalance(5);
        Load("3");

        Run("wait 1.5");
        Assert.True(DodgeController.isDead);
        Assert.Equal(6, ShopData.LoadBalance());
        Run("wait 2.5");
        Assert.Equal("GameOver3", Scene);
        Assert.Equal("1", Find<Text>("Score").text);
        // Best stays 5 because this run's score of 1 does not beat the stored high score.
        Assert.Equal("5", Find<Text>("Best").text);
    }

    [Fact]
    public void MoversKeepToTheirPaths()
    {
        Load("1");
        foreach (GameObject kind in Field<GameObject[]>(All<LevelManager>()[0], "obj"))
            UnityEngine.Object.Instantiate(kind, new Vector3(0f, 100f), Quaternion.identity);
        // min and max start at 0, so each extreme only matches when x actually reaches that side.
        var sweeps = All<BackandForth>().Select(b => (b.transform, pos: Field<float>(b, "pos"), min: 0f, max: 0f)).ToArray();
        OrbitalMovement[] orbits = All<OrbitalMovement>();
        for (int frame = 0; frame < 300; frame++)
        {
            Run("wait 0");
            for (int i = 0; i < sweeps.Length; i++)
            {
                float x = sweeps[i].transform.position.x;
                sweeps[i] = (sweeps[i].transform, sweeps[i].pos, Math.Min(sweeps[i].min, x), Math.Max(sweeps[i].max, x));
            }
            foreach (OrbitalMovement orbit in orbits)
            {
                Vector3 d = orbit.transform.position - Field<GameObject>(orbit, "center").transform.position;
                // In every frame, each orbiter must lie on the ellipse around its center whose
                // semi-axes are radius1 and radius2.
                Assert.Equal(1f, Math.Pow(d.x / Field<float>(orbit, "radius1"), 2) + Math.Pow(d.y / Field<float>(orbit, "radius2"), 2), 3);
            }
        }
        Assert.NotEmpty(sweeps);
        Assert.NotEmpty(orbits);
        Assert.All(sweeps, s => { Assert.Equal(-s.pos, s.min, 4); Assert.Equal(s.pos, s.max, 4); });

        Load("2");
        foreach (GameObject kind in Field<GameObject[]>(All<TapModeLevel>()[0], "obstacle"))
            UnityEngine.Object.Instantiate(kind, new Vector3(0f, 100f), Quaternion.identity);
        ConstantMove[] slides = All<ConstantMove>();
        float[] last = slides.Select(s => s.transform.position.x).ToArray();
        int jumps = 0;
        for (int frame = 0; frame < 300; frame++)
        {
            Run("wait 0");
            for (int i = 0; i < slides.Length; i++)
            {
                float x = slides[i].transform.position.x, distance = Field<float>(slides[i], "distanceToMove");
                Assert.True(x < distance && x >= -distance);
                // A drop in x is only allowed as a wrap back to exactly -distance; jumps > 0 shows
                // that at least one wrap happened within 300 frames.
                if (x < last[i])
                {
                    Assert.Equal(-distance, x);
                    jumps++;
                }
                last[i] = x;
            }
        }
        Assert.True(jumps > 0);
    }
}
