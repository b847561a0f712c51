/*
 * Shows the last and best dodge-mode scores and, when a Play Games user is signed in, reports the
 * score, fetches the player's leaderboard rank into a shared static string, and unlocks
 * achievements from that score and rank.
 */
using UnityEngine;
using UnityEngine.UI;
using GooglePlayGames;
using GooglePlayGames.BasicApi;

public class DodgeScoreHolder : MonoBehaviour
{
    [SerializeField] private Text scoreText;
    [SerializeField] private Text bestScoreText;

    /// <summary>
    /// The player's public all-time rank as text; it is null until the LoadScores callback runs, or
    /// when that result has no player score.
    /// </summary>
    public static string rankString;

    void Start()
    {
        scoreText.text = PlayerPrefs.GetInt("dodgeScore").ToString();
        bestScoreText.text = SaveDodgeScore.LoadDodgeScore().ToString();

        if (Social.localUser.authenticated == true)
        {
            PlayGamesPlatform.Instance.ReportScore(int.Parse(scoreText.text), GPGSIds.leaderboard_dodge_mode, success => { });
            PlayGamesPlatform.Instance.LoadScores(GPGSIds.leaderboard_dodge_mode, LeaderboardStart.PlayerCentered, 1, LeaderboardCollection.Public, LeaderboardTimeSpan.AllTime, data => { rankString = data.PlayerScore?.rank.ToString(); });

            // A dodge score of 10 or more unlocks the double-digits achievement.
            if (int.Parse(scoreText.text) >= 10)
            {
                PlayGamesPlatform.Instance.ReportProgress(GPGSIds.achievement_double_digits, 100.0f, success => { });
            }
        }
    }

    void Update()
    {
        if (Social.localUser.authenticated == true)
        {
            // Checked every frame once the rank arrives; "0" is skipped before parsing. Example:
            // rank "7" unlocks only the royal-family achievement, while "1" unlocks both.
            if (rankString != null && rankString != "0" && int.Parse(rankString) <= 10)
            {
                PlayGamesPlatform.Instance.ReportProgress(GPGSIds.achievement_royal_family, 100.0f, success => { });
            }

            if (rankString == "1")
            {
                PlayGamesPlatform.Instance.ReportProgress(GPGSIds.achievement_all_hail_the_king, 100.0f, success => { });
            }
        }
    }
}
