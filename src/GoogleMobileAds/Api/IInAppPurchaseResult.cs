namespace GoogleMobileAds.Api
{
    #region Docs
    /// <summary>
    /// Describes an in-app purchase triggered by an ad.  This type is used for
    /// in-app purchase processing with built-in logic
    /// (see <see cref="IDefaultInAppPurchaseProcessor"/>).
    /// </summary>
    /// <see cref="IDefaultInAppPurchaseProcessor"/>
    #endregion
    public interface IInAppPurchaseResult
    {
        #region Docs
        /// <summary>
        /// The platform-specific product ID for the item being purchased.
        /// </summary>
        #endregion
        string ProductId { get; }

        #region Docs
        /// <summary>
        /// Ends the purchase process for clients that maintain on-device ownership state,
        /// such as those for iTunes and Google Play. On Amazon, this removes the message
        /// from the user's queue of messages.
        /// </summary>
        #endregion
        void FinishPurchase();
    }
}
