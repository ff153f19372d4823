/*
 * Four explicit slots from Left at 0 to Right at 3, so Left is the default.
 */
namespace Ringle
{
    public enum BallPosition
    {
        Left = 0,
        Middle_Left = 1,
        Middle_Right = 2,
        Right = 3,
    }
}
