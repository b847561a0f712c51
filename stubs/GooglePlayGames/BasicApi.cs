// Stand-in for the Play Games plug-in (not Google's code): the configuration and leaderboard types the
// game calls, and the names that src/'s plug-in fragments use, which carry no members here.
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames.BasicApi
{
    public class PlayGamesClientConfiguration
    {
        public class Builder
        {
            public PlayGamesClientConfiguration Build() => new PlayGamesClientConfiguration();
        }
    }

    public enum LeaderboardStart { PlayerCentered }
    public enum LeaderboardCollection { Public }
    public enum LeaderboardTimeSpan { AllTime }

    public class LeaderboardScoreData
    {
        sealed class Score : IScore { public int rank { get; set; } }

        internal LeaderboardScoreData(int rank) { PlayerScore = new Score { rank = rank }; }

        public IScore PlayerScore { get; }
    }

    public enum CommonStatusCodes { }
    public class PlayerStats { }
    public class LoadAchievementsResult { }
}

namespace GooglePlayGames.BasicApi.Events { internal class Placeholder { } }
namespace GooglePlayGames.BasicApi.Multiplayer { internal class Placeholder { } }
namespace GooglePlayGames.BasicApi.Nearby { internal class Placeholder { } }
namespace GooglePlayGames.Native.PInvoke { public class PlatformConfiguration { } }
