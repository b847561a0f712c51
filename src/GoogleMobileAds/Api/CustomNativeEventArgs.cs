#if (UNITY_ANDROID || UNITY_IPHONE || UNITY_EDITOR) && !NO_GOOGLEMOBILEADS

using System;

namespace GoogleMobileAds.Api
{
		/// <summary>
		/// Event args that contain a custom native ad.
		/// </summary>
		public class CustomNativeEventArgs : EventArgs
		{
				/// <summary>
				/// Gets the custom native ad associated with the event.
				/// </summary>
				/// <value>The ad.</value>
				public CustomNativeTemplateAd nativeAd { get; set; }
		}
}

#endif
