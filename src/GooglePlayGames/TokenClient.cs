using System;
using GooglePlayGames.Native.PInvoke;

namespace GooglePlayGames
{
    /// <summary>
    /// Interface capturing the behavior for retrieving specific tokens 
    /// from an authenticating bound to a specific process.
    /// </summary>
    internal interface TokenClient
    {
        /// <summary>
        /// Gets the email associated with this account.  This requires that <code>SetRequestEmail(true)</code>
        /// has been called or there is no email specified.
        /// </summary>
        /// <value>The email address for the signed-in user, or <c>null</c> if no email was requested.</value>
        string GetEmail();

        /// <summary>
        /// Gets the OAuth 2.0 for an authorized requested scopes.  Scopes are
        /// specified using <code>AddOauthScopes()</code>.  If the requested scopes are
        /// not authorized, this call will return null.
        /// </summary>
        /// <returns>The OAuth access token.</returns>
        string GetAuthCode();

        /// <summary>
        /// Gets the ID token for a configured server id. This requires that 
        /// <code>SetRequestIdToken(true)</code> has been called and no id was configured.
        /// </summary>
        /// <value>The ID token.</value>
        string GetIdToken();

        /// <summary>
        /// Asynchronously gets the OAuth 2.0 for an authorized requested scopes. </summary>
        /// <param name="reAuthenticateIfNeeded">Whether or not re-authentication may be performed in order to gain sufficient scopes.</param>
        /// <param name="callback">Called when the operation is completed.  Will be parameterized with
        /// the access token (or null in case of error).</param>
        void GetAnotherServerAuthCode(bool reAuthenticateIfNeeded, Action<string> callback);

        /// <summary>
        /// Signouts from this interface and will require re-authentication.
        /// </summary>
        void Signout();

        /// <summary>
        /// Specifies if the auth code is needed.
        /// </summary>
        /// <param name="flag">If set to <c>true</c> indicates the auth code is needed.</param>
        /// <param name="forceRefresh">If set to <c>true</c> forces a refresh of the auth code.</param>
        void SetRequestAuthCode(bool flag, bool forceRefresh);

        /// <summary>
        /// Specifies if the email address is needed.
        /// </summary>
        /// <param name="flag">If set to <c>true</c> indicates the email address is needed.</param>
        void SetRequestEmail(bool flag);

        /// <summary>
        /// Specifies if the ID token is needed.
        /// </summary>
        /// <param name="flag">If set to <c>true</c> indicates the ID token is needed.</param>
        void SetRequestIdToken(bool flag);

        /// <summary>
        /// Sets the web client identifier to use for requesting Server Side Access or ID tokens
        /// </summary>
        /// <param name="webClientId">Web client identifier from the developer credentials</param>
        void SetWebClientId(string webClientId);

        /// <summary>
        /// Specifies the account name to use when retrieving tokens.
        /// </summary>
        /// <param name="accountName">Account name.  May be <c>null</c> in
        /// which case any account will be used.</param>
        void SetAccountName(string accountName);

        /// <summary>
        /// Adds OAuth 2.0 scopes that are needed for accessing Google APIs.  Calling this method
        /// after <code>Authenticate()</code> has been called will have no effect.
        /// </summary>
        /// <param name="scopes">Scopes.</param>
        void AddOauthScopes(string[] scopes);

        /// <summary>
        /// Sets whether or not popups are disallowed in the authentication flow.
        /// If flag is <c>true</c>, when the authentication flow requires the user to take action
        /// (such as entering their password or selecting their account), instead of showing
        /// a popup, it will fail.  Useful to control the auth behavior in background processes
        /// (e.g. Tasker or Locale plugin), where showing a popup is considered bad practice.
        /// </summary>
        /// <param name="flag">If set to <c>true</c> popups are disallowed.</param>
        void SetHidePopups(bool flag);

        /// <summary>
        /// Returns whether the token fetch needs to run.
        /// </summary>
        /// <returns><c>true</c>, if the fetch needs to run, <c>false</c> otherwise.</returns>
        bool NeedsToRun();

        /// <summary>
        /// Fetches the tokens.  Called in response to <code>NeedsToRun()</code> returning
        /// <c>true</c>.
        /// </summary>
        /// <param name="callback">The function to call when the auth tokens have been successfully fetched.
        /// Will pass the AuthStatus.</param>
        void FetchTokens(Action<int> callback);
    }
}
