namespace Com.Google.Android.Gms.Games.Stats
{
    /// <summary>
    /// Interface representing the extended player statistics for the player.
    /// </summary>
    public interface PlayerStats
    {
        /// <summary>
        /// Returns the average time in minutes a player plays this game in a session.
        /// </summary>
        float getAverageSessionLength();

        /// <summary>
        /// Returns the churn probability for the player.  This is the probability that the player will
        /// not play in the future.
        /// </summary>
        float getChurnProbability();

        /// <summary>
        /// Returns the number of days since the player last played this game.
        /// </summary>
        int getDaysSinceLastPlayed();

        /// <summary>
        /// Returns the number of purchases the player has ever made in this game.
        /// </summary>
        int getNumberOfPurchases();

        /// <summary>
        /// Returns the number of times this player has played in a session.
        /// </summary>
        int getNumberOfSessions();

        /// <summary>
        /// Returns the percentile the player falls into, as measured by the total number of
        /// sessions this player has played vs all other players.
        /// </summary>
        float getSessionPercentile();

        /// <summary>
        /// Returns the spend percentile this player falls into for spend versus retention.
        /// </summary>
        float getSpendPercentile();

        /// <summary>
        /// Returns the probability that the player will make an in-app purchase.
        /// </summary>
        float getSpendProbability();

        /// <summary>
        /// Returns the probability that the player will spend more money on in-game purchases than
        /// most other players.
        /// </summary>
        float getHighSpenderProbability();

        /// <summary>
        /// Returns the predicted amount USD that the player will spend in this game in the next
        /// 28 days.
        /// </summary>
        float getTotalSpendNext28Days();
    }
}
