namespace Com.Google.Android.Gms.Common.Api
{
    /// <summary>
    /// Callback interface for delivering the result of an asynchronous method.
    /// </summary>
    /// <typeparam name="R">Result type.</typeparam>
    public interface ResultCallback<R> where R : Result
    {
        /// <summary>
        /// Called when the Result is ready.
        /// </summary>
        void onResult(R result);
    }
}
