// Stand-in for the Play Games plug-in (not Google's code): one local player, signed in at once;
// achievements and leaderboards kept in memory; the Play Games screens, which are not here, are logged.
using System;
using System.Collections.Generic;
using System.Linq;
using GooglePlayGames.BasicApi;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
    public class PlayGamesPlatform : ISocialPlatform
    {
        sealed class LocalUser : ILocalUser { public bool authenticated { get; set; } }

        static PlayGamesPlatform instance;
        readonly LocalUser user = new LocalUser();
        readonly Dictionary<string, double> achievements = new Dictionary<string, double>();
        readonly Dictionary<string, long> best = new Dictionary<string, long>();

        /// <summary>Logs each report that changes something.</summary>
        public static bool DebugLogEnabled;

        public static PlayGamesPlatform Instance => instance ??= new PlayGamesPlatform();

        public static void InitializeInstance(PlayGamesClientConfiguration configuration) => instance ??= new PlayGamesPlatform();

        /// <summary>Makes Play Games Social's active platform.</summary>
        public static PlayGamesPlatform Activate() => (PlayGamesPlatform)(Social.Active = Instance);

        public ILocalUser localUser => user;

        public void Authenticate(Action<bool> callback)
        {
            user.authenticated = true;
            Log("signed in");
            callback(true);
        }

        /// <summary>For the tests: signs the player out.</summary>
        public void SignOut() => user.authenticated = false;

        static void Log(string message)
        {
            if (DebugLogEnabled)
                Debug.Log("Play Games: " + message);
        }

        // Reports need a signed-in player, as the service does.
        bool Refused(Action<bool> callback)
        {
            if (!user.authenticated)
                callback(false);
            return !user.authenticated;
        }

        public void ReportProgress(string achievementId, double progress, Action<bool> callback)
        {
            if (Refused(callback))
                return;
            if (!achievements.TryGetValue(achievementId, out double old) || progress > old)
            {
                achievements[achievementId] = progress;
                Log($"achievement {achievementId} at {progress}");
            }
            callback(true);
        }

        public void IncrementAchievement(string achievementId, int steps, Action<bool> callback)
        {
            if (Refused(callback))
                return;
            achievements[achievementId] = achievements.GetValueOrDefault(achievementId) + steps;
            Log($"achievement {achievementId} at {achievements[achievementId]}");
            callback(true);
        }

        public void ReportScore(long score, string board, Action<bool> callback)
        {
            if (Refused(callback))
                return;
            best[board] = Math.Max(score, best.GetValueOrDefault(board, long.MinValue));
            Log($"score {score} reported to {board}");
            callback(true);
        }

        /// <summary>Answers the player's rank on the board: 1 with a score, 0 without (the only player here).</summary>
        public void LoadScores(string board, LeaderboardStart start, int rowCount, LeaderboardCollection collection,
            LeaderboardTimeSpan timeSpan, Action<LeaderboardScoreData> callback) =>
            callback(new LeaderboardScoreData(best.ContainsKey(board) ? 1 : 0));

        public void ShowAchievementsUI() =>
            Debug.Log("Play Games achievements: " + string.Join(", ", achievements.Select(a => $"{a.Key} {a.Value}")));

        public void ShowLeaderboardUI() =>
            Debug.Log("Play Games leaderboards: " + string.Join(", ", best.Select(b => $"{b.Key} best {b.Value}")));

        public void ShowLeaderboardUI(string board) =>
            Debug.Log($"Play Games leaderboard {board}: " + (best.TryGetValue(board, out long b) ? "best " + b : "no score"));
    }
}
