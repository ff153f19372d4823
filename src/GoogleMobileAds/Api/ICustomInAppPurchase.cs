namespace GoogleMobileAds.Api
{
    #region Docs
    /// <summary>Describes an in-app purchase triggered by an ad.
    /// This type allows for custom processing logic, more flexible than that of
    /// <see cref="IDefaultInAppPurchaseProcessor"/>.
    /// </summary>
    #endregion
    public interface ICustomInAppPurchase
    {
        #region Docs
        /// <summary>
        /// The platform-specific product ID for the item being purchased.
        /// </summary>
        #endregion
        string ProductId { get; }

        #region Docs
        /// <summary>
        /// If the game chooses to manually handle an in-app purchase (by
        /// implementing <see cref="ICustomInAppPurchaseProcessor"/>), it must call RecordResolution
        /// so that the success of an in-app purchase can be tracked.
        /// </summary>
        /// <param name="resolution">
        /// The resolution status of the in-app purchase.</param>
        #endregion
        void RecordResolution(PurchaseResolutionType resolution);
    }
}
