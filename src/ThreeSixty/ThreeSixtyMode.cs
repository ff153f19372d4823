/*
 * Four modes from ClassicCircle at 0 to ClassicTriangle at 3, so ClassicCircle is the default.
 */
namespace ThreeSixty
{
    public enum ThreeSixtyMode
    {
        ClassicCircle,
        ClassicHexagon,
        ClassicRectangle,
        ClassicTriangle
    }
}
