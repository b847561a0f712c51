/*
 * Results screen for sling mode: shows the last and best scores, posts the last score to the sling
 * leaderboard, fetches the player's rank there, and awards the double-digits and rank achievements
 * when signed in.
 */
using UnityEngine;
using UnityEngine.UI;
using GooglePlayGames;
using GooglePlayGames.BasicApi;

public class ScoreHolder : MonoBehaviour {
    [SerializeField]
    private Text scoreText;
    [SerializeField]
    private Text bestScoreText;

    /// <summary>
    /// Static, so the rank fetched here is still there for MainScreen after a scene change.
    /// </summary>
    public static string rankString;
    public static int highScore;

    void Start() {
        scoreText.text = PlayerPrefs.GetInt("score").ToString();
        bestScoreText.text = SaveScore.LoadScore().ToString();
        

        if (Social.localUser.authenticated) {
            PlayGamesPlatform.Instance.ReportScore(int.Parse(scoreText.text), GPGSIds.leaderboard_sling_mode, (bool success) =>  {
            });

            // The fetch is asynchronous, so rankString keeps its old value until the callback
            // runs; it becomes null when no player score comes back.
            PlayGamesPlatform.Instance.LoadScores(GPGSIds.leaderboard_sling_mode, LeaderboardStart.PlayerCentered, 1, LeaderboardCollection.Public,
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
            // Runs every frame so the rank achievements are reported once the rank arrives; ranks
            // 1 to 10 qualify, and rank 1 also earns the next one.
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
