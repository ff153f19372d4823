namespace GoogleMobileAds.Api
{
    #region Docs
    /// <summary>
    /// The different types of native ads. Only custom native template ads are supported.
    /// 
    /// </summary>
    #endregion
    public enum NativeAdType
    {
        /// <summary>
        /// Custom native ads.
        /// 
        /// </summary>
        CustomTemplate,
    }
}
