/*
 * Declares four mode enums. EndMode and GamePlayMode have no access modifier and so are internal
 * to the assembly.
 */
namespace Nail_It
{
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
        SHUFFLE,
        TIMER
    }
    public enum GameModeNailIt
    {
        CLASSIC,
        BOTTLE,
        BULB,
        /// <summary>
        /// Alias of CLASSIC that shares its value 0.
        /// </summary>
        CHARACTER = CLASSIC
    }
    enum GamePlayMode
    {
        DEFAULT,
        MIX
    }
}
