namespace GoogleMobileAds.Api
{
    #region Docs
    /// <summary>
    /// The possible positions for Ads.
    /// </summary>
    #endregion
    public enum AdPosition
    {
        /// <summary>
        /// Position an ad at the top of the screen.  The ad will span the 
        /// width of the screen.
        /// </summary>
        Top,

        /// <summary>
        /// Position an add at the bottom of the screen.  The ad will span the 
        /// width of the screen.
        /// </summary>
        Bottom,

        /// <summary>
        /// Position an ad at the top left of the screen.
        /// </summary>
        TopLeft,

        /// <summary>
        /// Position an ad at the top right of the screen.
        /// </summary>
        TopRight,

        /// <summary>
        /// Position an ad at the bottom left of the screen.
        /// </summary>
        BottomLeft,

        /// <summary>
        /// Position an ad at the bottom right of the screen.
        /// </summary>
        BottomRight,

        /// <summary>
        /// Position an ad at the center of the screen.
        /// </summary>
        Center,
    }
}
