/*
 * Results screen for tap mode: shows the last and best tap scores from "tapScore" and
 * SaveTapScore, posts the score to the tap leaderboard, fetches the player's rank there, and
 * awards the double-digits and rank achievements when signed in.
 */
using UnityEngine;
using UnityEngine.UI;
using GooglePlayGames;
using GooglePlayGames.BasicApi;

public class TapScoreHolder : MonoBehaviour {
    [SerializeField]
    private Text scoreText;
    [SerializeField]
    private Text bestScoreText;

    /// <summary>
    /// Kept apart from ScoreHolder.rankString; MainScreen checks only that one.
    /// </summary>
    public static string rankString;
    public static int highScore;

    void Start() {
        scoreText.text = PlayerPrefs.GetInt("tapScore").ToString();
        bestScoreText.text = SaveTapScore.LoadTapScore().ToString();
        

        if (Social.localUser.authenticated) {
            PlayGamesPlatform.Instance.ReportScore(int.Parse(scoreText.text), GPGSIds.leaderboard_tap_mode, (bool success) =>  {
            });

            // Asks for one player-centred, public, all-time entry; the callback arrives later and
            // sets null if no player score comes back.
            PlayGamesPlatform.Instance.LoadScores(GPGSIds.leaderboard_tap_mode, LeaderboardStart.PlayerCentered, 1, LeaderboardCollection.Public,
            LeaderboardTimeSpan.AllTime, (data) =>  {
                rankString = data.PlayerScore?.rank.ToString();
            });

            if (int.Parse(scoreText.text) >= 10) {
                PlayGamesPlatform.Instance.ReportProgress(GPGSIds.achievement_double_digits, 100.0f, (bool success) =>  {
                });
            }
        }
    }

    void Update() {
        if (Social.localUser.authenticated) {
            // Checked every frame because the rank arrives only after the asynchronous fetch;
            // null, empty and "0" ranks are skipped.
            if (!string.IsNullOrEmpty(rankString) && rankString != "0" && int.Parse(rankString) <= 10) {
                PlayGamesPlatform.Instance.ReportProgress(GPGSIds.achievement_royal_family, 100.0f, (bool success) =>  {
                });
            }
            
            if (rankString == "1") {
                PlayGamesPlatform.Instance.ReportProgress(GPGSIds.achievement_all_hail_the_king, 100.0f, (bool success) =>  {
                });
            }
        }
    }
}
