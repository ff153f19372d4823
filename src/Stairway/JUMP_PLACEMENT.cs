/*
 * Seven placements with None at 0 as the default, matching SPIKE_PLACEMENT value for value.
 */
namespace Stairway
{
    public enum JUMP_PLACEMENT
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
