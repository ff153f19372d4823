namespace GoogleMobileAds.Api
{
    #region Docs
    /// <summary>
    /// Describes the resolution of an in-app purchase initiated by an ad.
    /// </summary>
    /// <seealso cref="ICustomInAppPurchase.RecordResolution"/>
    #endregion
    public enum PurchaseResolutionType
    {
        #region Docs
        /// <summary>
        /// The system failed for an unknown reason when attempting to execute the purchase
        /// </summary>
        #endregion
        Failure,

        #region Docs
        /// <summary>
        /// The purchase completed successfully.
        /// </summary>
        #endregion
        Success,

        #region Docs
        /// <summary>
        /// The purchase attempt was canceled during the process.
        /// </summary>
        #endregion
        Cancelled,

        #region Docs
        /// <summary>
        /// The product ID information was unrecognized by the system.
        /// </summary>
        #endregion
        InvalidProduct
    }
}
