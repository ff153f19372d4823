namespace Madhead
{
    /// <summary>
    /// Normal is 0, so an unset GameMode reads as Normal.
    /// </summary>
    public enum GameMode
    {
        Normal,
        Bonus,
        /// <summary>
        /// Items names the normal mode Arcade.
        /// </summary>
        Arcade = Normal
    }
}
