namespace Com.Google.Android.Gms.Common.Api
{
    /// <summary>
    /// Represents the result of a method call.
    /// </summary>
    public interface Result
    {
        /// <summary>
        /// Returns a Status representing the overall result of the operation.
        /// </summary>
        Status getStatus();
    }
}
