/*
 * Four color constants from RED at 0 to BLUE at 3, so RED is the default.
 */
namespace Nail_It
{
    public enum COLOR_MODE_PIN
    {
        RED,
        YELLOW,
        GREEN,
        BLUE,
    }
}
