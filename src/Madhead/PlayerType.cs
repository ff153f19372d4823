/*
 * Two-member enum where CRAB is 0, and so the default value, and HEAD is 1.
 */
namespace Madhead
{
    public enum PlayerType
    {
        CRAB,
        HEAD
    }
}
