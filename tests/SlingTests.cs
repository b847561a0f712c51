/*
 * Plays the sling mode (scene "1") and its results scene through the host by dragging the ball,
 * waiting host time and clicking buttons. A drag is a press on the ball, a move and a release;
 * dragging down flings the ball up and dragging up flings it down and off. The checks read the
 * score texts, the save classes, PlayerPrefs, the camera, Time.timeScale, physics velocities and
 * the captured log. Statics such as ScoreHolder.rankString and PlayerController.isDead outlive a
 * scene, so tests reset them or read them directly.
 */
using GooglePlayGames;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The sling mode (scene "1"), its pause screen, game over and its results ("GameOver").
public class SlingTests : HostTest
{
    /// <summary>
    /// The ball is the first PlayerController found in the scene.
    /// </summary>
    static PlayerController Ball => UnityEngine.Object.FindObjectsOfType<PlayerController>()[0];

    [Fact]
    public void FlingIntoTheStarScoresPaysAndClimbs()
    {
        // rankString is static and would otherwise carry over from an earlier test.
        ScoreHolder.rankString = null;
        Load("1");
        LevelManager level = UnityEngine.Object.FindObjectsOfType<LevelManager>()[0];
        int obstacles = level.count;
        GameObject firstHolder = GameObject.FindGameObjectWithTag("Holder");

        // Dragging the ball 2 down and letting go flings it up; 2.5 s is enough for it to reach
        // the star.
        Drag("Player", 0f, -2f);
        Run("wait 2.5");

        Assert.Equal("1", Find<Text>("Score").text);
        Assert.Equal(1, Ball.starBalance);
        GameObject holder = GameObject.FindGameObjectWithTag("Holder");
        Assert.NotSame(firstHolder, holder);
        Assert.Equal(Position("Player"), holder.transform.position);
        Assert.Equal(4f, Camera.main.transform.position.y);
        // Scoring puts a new holder at the ball, raises the camera by 4 and adds one obstacle.
        Assert.Equal(obstacles + 1, level.count);
        Assert.DoesNotContain("ArgumentNullException", log.ToString());
    }

    [Fact]
    public void FallingOffEndsTheRunThenResultsShowLastAndBest()
    {
        Load("1");
        // The first fling scores 1, and the upward drag then flings the ball downward, off the
        // level.
        Drag("Player", 0f, -2f);
        Run("wait 2.5");
        Drag("Player", 0f, 2f);
        Run("wait 1");

        Assert.True(PlayerController.isDead);
        Assert.Equal(1, SaveScore.LoadScore());
        Assert.Equal(1, ShopData.LoadBalance());
        // The death adds one to deathCounter (0 becomes 1), and the score and star are saved.
        Assert.Equal(1, PlayerPrefs.GetInt("deathCounter"));
        Run("wait 2");
        Assert.Equal("GameOver", Scene);

        Run("click Restart");
        Assert.Equal("1", Scene);
        Run("wait 0.05");
        Drag("Player", 0f, 2f);
        Run("wait 3");
        Assert.Equal("GameOver", Scene);
        // The second run dies without scoring, so the results show Score 0 against Best 1.
        Assert.Equal("0", Find<Text>("Score").text);
        Assert.Equal("1", Find<Text>("Best").text);

        Run("click Back");
        Assert.Equal("Entry", Scene);
        Load("GameOver");
        Run("key Escape");
        Assert.Equal("Entry", Scene);
    }

    [Fact]
    public void EveryFifthDeathShowsAnInterstitialFirst()
    {
        // With the counter at 4 the coming death is the fifth: the interstitial is shown and the
        // counter resets to 0; consentNo 1 makes the request carry npa=1.
        PlayerPrefs.SetInt("deathCounter", 4);
        PlayerPrefs.SetInt("consentNo", 1);
        Load("1");
        Drag("Player", 0f, 2f);
        Run("wait 2");
        Assert.Contains("Ad: interstitial YOUR_INTERSTITIAL_AD_UNIT_ID_1 shown npa=1", log.ToString());
        Assert.Equal(0, PlayerPrefs.GetInt("deathCounter"));
        Run("wait 2");
        Assert.Equal("GameOver", Scene);
    }

    [Fact]
    public void ResultsReportTheScoreAndDoubleDigitsWhenSignedIn()
    {
        // The wait lets the start-up sign-in finish before the results report to Play Games.
        Run("wait 0.05");
        Assert.True(PlayGamesPlatform.Instance.localUser.authenticated);
        PlayerPrefs.SetInt("score", 12);

        // A saved score of 12 is reported to the leaderboard and, being two digits, completes the
        // double-digits achievement (at 100).
        Load("GameOver");

        Assert.Contains("score 12 reported to YOUR_LEADERBOARD_SLING_MODE_ID", log.ToString());
        Assert.Contains("achievement YOUR_ACHIEVEMENT_DOUBLE_DIGITS_ID at 100", log.ToString());
    }

    [Fact]
    public void PauseStopsTheGameResumeGoesOnHomeLeaves()
    {
        Load("1");
        Vector3 ball = Position("Player");
        Run(FormattableString.Invariant($"press {ball.x} {ball.y}"));
        // Pause is disabled while the ball is held and enabled again 0.8 s after the release.
        Assert.False(Find<Button>("Pause").interactable);
        Run(FormattableString.Invariant($"move {ball.x} {ball.y - 2}"), "release", "wait 0.8");
        Assert.True(Find<Button>("Pause").interactable);

        Run("click Pause", "wait 2");
        Assert.Equal(0f, Time.timeScale);
        Assert.NotNull(GameObject.Find("PauseScreen"));
        // With timeScale at 0 the camera stays at 0, and after Resume it reaches 4.
        Assert.Equal(0f, Camera.main.transform.position.y);

        Run("click Resume", "wait 2");
        Assert.Equal(4f, Camera.main.transform.position.y);
        Run("click Pause", "click Home");
        Assert.Equal("Entry", Scene);
    }

    [Fact]
    public void AimLineLengthFollowsTheUpgradeLevel()
    {
        var ends = new Vector3[4];
        for (int level = 0; level < 4; level++)
        {
            TrajectoryUpgrade upgrade = GameObject.Prefab("Upgrade").AddComponent<TrajectoryUpgrade>();
            upgrade.upgradeLevel = level;
            TrajectoryData.SaveValue(upgrade);
            // Each pass saves one upgrade level, then presses at (0, -3) and moves by (-1.2,
            // -1.2), so the aim line points up and to the right.
            Load("1");
            Run("press 0 -3", "move -1.2 -4.2", "wait 0.05");
            LineRenderer line = Find<LineRenderer>("Player");
            Assert.Equal(new Vector3(0f, -3f), line.GetPosition(0));
            // Level 0 draws no line (width 0), and the higher levels draw one 0.05 wide.
            Assert.Equal(level == 0 ? 0f : 0.05f, line.startWidth);
            ends[level] = line.GetPosition(1);
            Run("release");
        }

        // Levels 0 to 2 give lengths 0, 1 and 2; level 3 ends at (3.6, 0.6), 3.6 along each axis
        // from the start and about 5.09 long.
        Assert.Equal(0f, (ends[0] - new Vector3(0f, -3f)).magnitude, 3);
        Assert.Equal(1f, (ends[1] - new Vector3(0f, -3f)).magnitude, 3);
        Assert.Equal(2f, (ends[2] - new Vector3(0f, -3f)).magnitude, 3);
        Assert.Equal(3.6f, ends[3].x, 3);
        Assert.Equal(0.6f, ends[3].y, 3);
    }

    [Fact]
    public void ABallFlungAtAWallBouncesOff()
    {
        Load("1");
        // A drag by (2, -1) flings the ball left, so x velocity is negative until the side wall
        // reflects it.
        Drag("Player", 2f, -1f);
        Run("wait 0.3");
        Assert.True(Find<Rigidbody2D>("Player").velocity.x < 0f);

        Run("wait 1");
        Assert.True(Find<Rigidbody2D>("Player").velocity.x > 0f);
        // After the bounce the ball stays between the walls, within -3.6 and 3.6.
        Assert.InRange(Position("Player").x, -3.6f, 3.6f);
    }

    [Fact]
    public void AnObstacleClearsOnceItsStarIsTaken()
    {
        Load("1");
        // obj is private, so reflection gets the obstacle kinds; a copy of the first kind is
        // placed far up at y 50, and "wait 0" lets it start.
        GameObject[] kinds = (GameObject[])typeof(LevelManager).GetField("obj", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
            .GetValue(UnityEngine.Object.FindObjectsOfType<LevelManager>()[0]);
        GameObject obstacle = UnityEngine.Object.Instantiate(kinds[0], new Vector3(0f, 50f), Quaternion.identity);
        int particles = UnityEngine.Object.FindObjectsOfType<ParticleController>().Length;
        Run("wait 0");
        Assert.NotNull(obstacle);

        // Destroying the copy's first child stands for taking its star; within 0.05 s the obstacle
        // is gone and one ParticleController has been added.
        UnityEngine.Object.Destroy(obstacle.transform.GetChild(0).gameObject);
        Run("wait 0.05");

        // Equality with null is checked with ==, not Assert.Null, because Unity's Object equality
        // reports a destroyed object as null while the C# reference stays set.
        Assert.True(obstacle == null);
        Assert.Equal(particles + 1, UnityEngine.Object.FindObjectsOfType<ParticleController>().Length);
        // The copy's child is destroyed while the prefab's own child is left in place.
        Assert.NotNull(kinds[0].transform.GetChild(0).gameObject);
    }
}
