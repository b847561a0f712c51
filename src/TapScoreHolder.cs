using UnityEngine;
using UnityEngine.UI;
using GooglePlayGames;
using GooglePlayGames.BasicApi;

/// <summary>
/// Tap mode copy of ScoreHolder using the tap score keys and leaderboard; it shares the score
/// achievement.
/// </summary>
public class TapScoreHolder : MonoBehaviour {
    [SerializeField]
    private Text scoreText;
    [SerializeField]
    private Text bestScoreText;

    public static string rankString;
    public static int highScore;

    void Start() {
        scoreText.text = PlayerPrefs.GetInt("tapScore").ToString();
        bestScoreText.text = SaveTapScore.LoadTapScore().ToString();
        

        if (Social.localUser.authenticated) {
            PlayGamesPlatform.Instance.ReportScore(int.Parse(scoreText.text), "LEADERBOARD_TAP_ID", (bool success) =>  {
            });

            PlayGamesPlatform.Instance.LoadScores("LEADERBOARD_TAP_ID", LeaderboardStart.PlayerCentered, 1, LeaderboardCollection.Public,
            LeaderboardTimeSpan.AllTime, (data) =>  {
                // Arrives asynchronously; rankString stays null until then.
                rankString = data.PlayerScore.rank.ToString();
            });

            if (int.Parse(scoreText.text) >= 10) {
                PlayGamesPlatform.Instance.ReportProgress("ACHIEVEMENT_SCORE_10_ID", 100.0f, (bool success) =>  {
                });
            }
        }
    }

    void Update() {
        if (Social.localUser.authenticated) {
            if (!string.IsNullOrEmpty(rankString) && rankString != "0" && int.Parse(rankString) <= 10) {
                PlayGamesPlatform.Instance.ReportProgress("ACHIEVEMENT_TOP_10_ID", 100.0f, (bool success) =>  {
                });
            }
            
            if (rankString == "1") {
                PlayGamesPlatform.Instance.ReportProgress("ACHIEVEMENT_RANK_1_ID", 100.0f, (bool success) =>  {
                });
            }
        }
    }
}
