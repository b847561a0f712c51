#if (UNITY_ANDROID || UNITY_IPHONE || UNITY_EDITOR) && !NO_GOOGLEMOBILEADS

using System;

namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Event args passed in an adFailedToLoad event.
    /// </summary>
    public class AdFailedToLoadEventArgs : EventArgs
    {
        public string Message { get; set; }
    }
}

#endif
