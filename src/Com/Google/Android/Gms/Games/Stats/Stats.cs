using Com.Google.Android.Gms.Common.Api;

namespace Com.Google.Android.Gms.Games.Stats
{
    /// <summary>
    /// Interface to a set of methods to query and interact with Stats.
    /// </summary>
    public interface Stats
    {
        /// <summary>
        /// Retrieve the player statistics for this player.
        /// </summary>
        /// <param name="googleApiClient">The client to use to connect to the service.</param>
        /// <param name="forceReload">If true, this method should fetch fresh data from the server.</param>
        PendingResult<Stats_LoadPlayerStatsResultObject> loadPlayerStats(GoogleApiClient googleApiClient, bool forceReload);
    }

    /// <summary>
    /// Result delivered when loading the player's statistics.
    /// </summary>
    public interface Stats_LoadPlayerStatsResult : Result
    {
        /// <summary>
        /// Returns the player statistics for the given player.
        /// </summary>
        PlayerStats getPlayerStats();
    }
}
