/*
 * Seven placements from None at 0 to LeftRight at 6, aligned with JUMP_PLACEMENT.
 */
namespace Stairway
{
    public enum SPIKE_PLACEMENT
    {
        None,
        Left,
        LeftMiddle,
        Middle,
        MiddleRight,
        Right,
        LeftRight
    }
}
