/*
 * Four placements with None at 0 as the default, in the same order as SHIELD_PLACEMENT.
 */
namespace Stairway
{
    public enum RUBY_PLACEMENT
    {
        None,
        Left,
        Middle,
        Right
    }
}
