using System;
using GooglePlayGames.BasicApi;
using GooglePlayGames.Native.PInvoke;

namespace GooglePlayGames
{
    /// <summary>
    /// Platform specific interface for Android calls.  This exists to allow
    /// for testing and isolation of jni calls.  This class would be only
    /// way to call through to Java and the Native objects that live on Android.
    /// </summary>
    internal interface IClientImpl
    {
        /// <summary>
        /// Asynchronous: results arrive through callback with a CommonStatusCodes value, which
        /// should be checked before using PlayerStats.
        /// </summary>
        void GetPlayerStats(IntPtr apiClientPtr,
                            System.Action<CommonStatusCodes, PlayerStats> callback);

        PlatformConfiguration CreatePlatformConfiguration(PlayGamesClientConfiguration clientConfig);

        TokenClient CreateTokenClient(bool reset);

        /// <summary>
        /// Gravity values can be OR-combined to place popups.
        /// </summary>
        void SetGravityForPopups(IntPtr apiClient, Gravity gravity);
    }
}
