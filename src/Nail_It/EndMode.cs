namespace Nail_It
{
    /// <summary>
    /// EndMode and GamePlayMode have no modifier, so they are internal to this assembly.
    /// </summary>
    enum EndMode
    {
        DEFAULT,
        TIME
    }
    public enum FinalGameMode
    {
        DEFAULT,
        MIX,
        TIME,
        VANISH,
        BOTTLE,
        BULB,
        COLOR,
        SHUFFLE
    }
    public enum GameModeNailIt
    {
        CLASSIC,
        BOTTLE,
        BULB
    }
    enum GamePlayMode
    {
        DEFAULT,
        MIX
    }
}
