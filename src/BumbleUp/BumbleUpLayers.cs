namespace BumbleUp
{
    /// <summary>
    /// This class holds the physics layer indices used in the game.
    /// </summary>
    public static class BumbleUpLayers
    {
        /// <summary>
        /// Unity's user layers start at 8. These numbers must match the layers assigned on the
        /// prefabs.
        /// </summary>
        public static readonly int PLATFORM = 8;
        public static readonly int OBSTACLE = 9;
        public static readonly int RUBY = 10;
        public static readonly int SHIELD = 11;
        public static readonly int POWER = 12;
        public static readonly int PLATFORMOBSTACLE = 13;
        public static readonly int PLAYER = 14;
    }
}
