using GooglePlayGames.BasicApi;
using GooglePlayGames.BasicApi.Events;
using GooglePlayGames.BasicApi.Multiplayer;
using GooglePlayGames.BasicApi.Nearby;

namespace GooglePlayGames.BasicApi
{
    #region enumerations

    public enum DataSource
    {
        ReadCacheOrNetwork,
        ReadNetworkOnly
    }

    /// <summary>
    /// Used to supply gravity values for the popups used in various places.
    /// </summary>
    public enum Gravity
    {
        /// <summary>
        /// These match Android's Gravity constants and combine by bitwise OR: TOP |
        /// CENTER_HORIZONTAL is 49.
        /// </summary>
        TOP = 48,
        BOTTOM = 80,
        LEFT = 3,
        RIGHT = 5,
        CENTER_HORIZONTAL = 1
    }

    #endregion
}
