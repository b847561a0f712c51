using GoogleMobileAds.Common;

namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Specifies the position of an ad when attached to the top or bottom of the screen.
    /// </summary>
    public enum AdPosition
    {
        /// <summary>
        /// Explicit numbers keep each position's int value fixed regardless of declaration order.
        /// </summary>
        Top = 0,
        Bottom = 1,
        TopLeft = 2,
        TopRight = 3,
        BottomLeft = 4,
        BottomRight = 5,
        Center = 6,
    }

    /// <summary>
    /// Describes the gender of the user.
    /// </summary>
    public enum Gender
    {
        /// <summary>
        /// Unknown is 0, the default value of an unset Gender field.
        /// </summary>
        Unknown = 0,
        Male = 1,
        Female = 2,
    }

    public enum NativeAdType
    {
        CustomTemplate = 0,
    }
}
