namespace GoogleMobileAds.Api
{
    #region Docs
    /// <summary>
    /// Specifies a user’s gender.
    /// </summary>
    #endregion
    public enum Gender
    {
        /// <summary>
        /// This is the default value if the app hasn’t specified otherwise.
        /// </summary>
        Unknown,

        /// <summary>
        /// The user’s gender is male.
        /// </summary>
        Male,

        /// <summary>
        /// The user’s gender is female.
        /// </summary>
        Female
    };
}
