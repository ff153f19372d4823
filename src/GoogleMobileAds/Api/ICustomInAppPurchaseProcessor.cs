namespace GoogleMobileAds.Api
{
    #region Docs
    /// <summary>
    /// Implement this interface when you want to handle in-app purchases outside of
    /// the Unity plugin.  For processing in-app purchases using the default logic,
    /// use <see cref="IDefaultInAppPurchaseProcessor"/>.
    /// </summary>
    #endregion
    public interface ICustomInAppPurchaseProcessor
    {
        #region Docs
        /// <summary>Process the ad-triggered in-app purchase.</summary>
        /// <param name="purchase">
        /// An <see cref="ICustomInAppPurchase"/> describing the in-app purchase.</param>
        /// <seealso cref="ICustomInAppPurchase.RecordResolution"/>
        #endregion
        void ProcessInAppPurchase(ICustomInAppPurchase purchase);
    }
}
