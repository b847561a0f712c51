/// <summary>
/// Identifiers for the Achievements and leaderboards.
/// </summary> 
public static class GPGSIds {
    /// <summary>
    /// Achievement reported by DodgeScoreHolder when the player's leaderboard rank is "1".
    /// </summary>
    public const string achievement_all_hail_the_king = "YOUR_ACHIEVEMENT_ALL_HAIL_THE_KING_ID";
    /// <summary>
    /// Reported by DodgeScoreHolder once a dodge score of 10 or more is shown.
    /// </summary>
    public const string achievement_double_digits = "YOUR_ACHIEVEMENT_DOUBLE_DIGITS_ID";
    public const string achievement_shopaholic = "YOUR_ACHIEVEMENT_SHOPAHOLIC_ID";
    public const string achievement_the_viewer = "YOUR_ACHIEVEMENT_THE_VIEWER_ID";
    public const string achievement_perfect_aim = "YOUR_ACHIEVEMENT_PERFECT_AIM_ID";
    public const string achievement_junior_collector = "YOUR_ACHIEVEMENT_JUNIOR_COLLECTOR_ID";
    /// <summary>
    /// Reported by DodgeScoreHolder for any nonzero rank of 10 or better.
    /// </summary>
    public const string achievement_royal_family = "YOUR_ACHIEVEMENT_ROYAL_FAMILY_ID";
    public const string achievement_senior_collector = "YOUR_ACHIEVEMENT_SENIOR_COLLECTOR_ID";
    public const string leaderboard_sling_mode = "YOUR_LEADERBOARD_SLING_MODE_ID";
    public const string achievement_the_ultimate_collector = "YOUR_ACHIEVEMENT_THE_ULTIMATE_COLLECTOR_ID";
    public const string leaderboard_tap_mode = "YOUR_LEADERBOARD_TAP_MODE_ID";
    /// <summary>
    /// Leaderboard that DodgeScoreHolder submits dodge scores to and reads the player's rank from.
    /// </summary>
    public const string leaderboard_dodge_mode = "YOUR_LEADERBOARD_DODGE_MODE_ID";
}
