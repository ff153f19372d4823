using System;

namespace GoogleMobileAds.Common
{
    // Defines the internal interface for platform-specific clients to implement
    // in order to receive event notifications from the native layer.
    internal interface IAdLoaderClient
    {
        /// <summary>
        /// This is the failure counterpart of the loaded event below; every platform client must
        /// expose both.
        /// </summary>
        event EventHandler<Api.AdFailedToLoadEventArgs> OnAdFailedToLoad;

        /// <summary>
        /// CustomTemplate is the only NativeAdType, so this is the single success event.
        /// </summary>
        event EventHandler<Api.CustomNativeEventArgs> OnCustomNativeTemplateAdLoaded;

        #region Docs
        /// <summary>
        /// Loads an ad
        /// </summary>
        /// <param name="request">The <see cref="GoogleMobileAds.Api.AdLoader"/> request to load</param>

        #endregion
        void LoadAd(Api.AdRequest request);
    }
}
