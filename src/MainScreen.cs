/*
 * Main menu: resets pause state, awards leaderboard-rank achievements from ScoreHolder.rankString,
 * and opens the game scene matching the mode label ModeManager sets.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using GooglePlayGames;

public class MainScreen : MonoBehaviour {
    [SerializeField]
    private Text modeName;

    void Start() {
        // PlayPause freezes time while paused, so both are reset here in case a paused game was
        // left through Home.
        PlayPause.paused = false;
        Time.timeScale = 1;

        if (Social.localUser.authenticated) {
            // Null, empty and "0" ranks are skipped; ranks 1 to 10 earn this achievement.
            if (!string.IsNullOrEmpty(ScoreHolder.rankString) && ScoreHolder.rankString != "0" && int.Parse(ScoreHolder.rankString) <= 10) {
                PlayGamesPlatform.Instance.ReportProgress(GPGSIds.achievement_royal_family, 100.0f, (bool success) =>  {
                });
            }
            
            if (ScoreHolder.rankString == "1") {
                PlayGamesPlatform.Instance.ReportProgress(GPGSIds.achievement_all_hail_the_king, 100.0f, (bool success) =>  {
                });
            }
        }
    }

    void Update() {
    }

    public void LoadGameScene() {
        // Label text maps to scene names "1", "2" and "3"; any other text loads nothing.
        if (modeName.text == "SLING MODE") {
            SceneManager.LoadScene("1");
        } else if (modeName.text == "TAP MODE") {
            SceneManager.LoadScene("2");
        } else if (modeName.text == "DODGE MODE") {
            SceneManager.LoadScene("3");
        }
    }

    public void LoadShop() {
        SceneManager.LoadScene("Shop");
    }
}
