/*
 * Configures and activates Google Play Games in Start. Its button handlers play a click sound and
 * open the achievements or leaderboard screen, or start sign-in when the user is not
 * authenticated. Activate makes Play Games the platform behind Unity's Social API, which
 * CameraController and TapController check through Social.localUser before reporting progress.
 */
using UnityEngine;
using GooglePlayGames;
using GooglePlayGames.BasicApi;

public class PlayServicesScript : MonoBehaviour
{
    [SerializeField] private AudioClip clickSound;
    /// <summary>
    /// Not read or written by this class.
    /// </summary>
    public bool attempt;

    void Start()
    {
        PlayGamesClientConfiguration config = new PlayGamesClientConfiguration.Builder().Build();
        PlayGamesPlatform.DebugLogEnabled = true;
        // InitializeInstance must run before Activate so the activated platform uses this
        // configuration.
        PlayGamesPlatform.InitializeInstance(config);
        PlayGamesPlatform.Activate();
    }

    void SignIn()
    {
        if (!PlayGamesPlatform.Instance.localUser.authenticated)
        {
            // The empty callback ignores the outcome, so the player taps again after signing in.
            PlayGamesPlatform.Instance.Authenticate(success => { });
        }
    }

    public void ShowAchievements()
    {
        GetComponent<AudioSource>().PlayOneShot(clickSound);
        if (PlayGamesPlatform.Instance.localUser.authenticated)
        {
            PlayGamesPlatform.Instance.ShowAchievementsUI();
        }
        else
        {
            SignIn();
        }
    }

    public void ShowLeaderboards()
    {
        GetComponent<AudioSource>().PlayOneShot(clickSound);
        if (PlayGamesPlatform.Instance.localUser.authenticated)
        {
            PlayGamesPlatform.Instance.ShowLeaderboardUI();
        }
        else
        {
            SignIn();
        }
    }

}
