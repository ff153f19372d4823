namespace GoogleMobileAds.Api
{
    #region Docs
    /// <summary>
    /// Implement this interface when you want to use built-in logic to handle in-app purchases
    /// for ads.  For a more customized handling of in-app purchases, use
    /// <see cref="ICustomInAppPurchaseProcessor"/> with <see cref="ICustomInAppPurchase"/>.
    /// </summary>
    #endregion
    public interface IDefaultInAppPurchaseProcessor
    {
        #region Docs
        /// <summary>Handle the in-app purchase from the ad.</summary>
        /// <param name="result">
        /// An <see cref="IInAppPurchaseResult"/> describing the in-app purchase.</param>
        #endregion
        void ProcessCompletedInAppPurchase(IInAppPurchaseResult result);

        #region Docs
        /// <summary>
        /// Determine if a product is valid and should be purchasable.
        /// </summary>
        /// <param name="sku">
        /// The product ID to check.</param>
        /// <return>True if the item is purchasable.</return>
        #endregion
        bool IsValidPurchase(string sku);

        #region Docs
        /// <summary>
        /// Get the Base64-encoded RSA public key used for verifying a purchase receipt.
        /// When <a href="https://developer.android.com/google/play/billing/billing_best_practices.html#verifying">
        /// verifying on-device purchases</a>, apps can retrieve the public key from the
        /// Google Play Developer Console and embed it into the app by overriding
        /// <see cref="AndroidPublicKey"/>.  By default or when the AndroidPublicKey property
        /// is not overridden, signature verification will not be performed on Android.
        /// </summary>
        #endregion
        string AndroidPublicKey { get; }

    }
}
