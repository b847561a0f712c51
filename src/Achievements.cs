/*
 * Plays a click sound from menu buttons and opens the Google Play Games achievements screen, the
 * combined leaderboard list, or one of three mode leaderboards. Each public handler checks whether
 * the local user is signed in. If not, it starts sign-in instead of opening the screen, so the
 * player has to tap again once authenticated. The AudioSource is fetched from the same GameObject
 * on each call, so one must be attached.
 */
using UnityEngine;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using UnityEngine.SocialPlatforms;

public class Achievements : MonoBehaviour
{
    /// <summary>
    /// Played by every handler before any Play Games call, whether or not the user is signed in.
    /// </summary>
    [SerializeField] private AudioClip clickSound;

    void Start()
    {
        
    }

    void Update()
    {
        
    }

    /// <summary>
    /// Starts authentication only when the user is not yet signed in. The empty callback ignores
    /// the result, so a failed sign-in just leaves the next tap to try again.
    /// </summary>
    void SignIn()
    {
        if (!PlayGamesPlatform.Instance.localUser.authenticated)
        {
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

    public void ShowSlingLeaderboard()
    {
        GetComponent<AudioSource>().PlayOneShot(clickSound);
        if (PlayGamesPlatform.Instance.localUser.authenticated)
        {
            // Passing a leaderboard ID opens that single board rather than the list shown by
            // ShowLeaderboards.
            PlayGamesPlatform.Instance.ShowLeaderboardUI(GPGSIds.leaderboard_sling_mode);
        }
        else
        {
            SignIn();
        }
    }

    public void ShowTapLeaderboard()
    {
        GetComponent<AudioSource>().PlayOneShot(clickSound);
        if (PlayGamesPlatform.Instance.localUser.authenticated)
        {
            PlayGamesPlatform.Instance.ShowLeaderboardUI(GPGSIds.leaderboard_tap_mode);
        }
        else
        {
            SignIn();
        }
    }

    public void ShowDodgeLeaderboard()
    {
        GetComponent<AudioSource>().PlayOneShot(clickSound);
        if (PlayGamesPlatform.Instance.localUser.authenticated)
        {
            PlayGamesPlatform.Instance.ShowLeaderboardUI(GPGSIds.leaderboard_dodge_mode);
        }
        else
        {
            SignIn();
        }
    }

}
