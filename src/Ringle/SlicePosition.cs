/*
 * Three positions, Left 0, Middle 1 and Right 2, so Left is the default.
 */
namespace Ringle
{
    public enum SlicePosition
    {
        Left,
        Middle,
        Right,
    }
}
