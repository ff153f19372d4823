/*
 * Single-member enum where Boost is 0 and therefore also the default value.
 */
namespace Ringle
{
    public enum Powerup
    {
        Boost,
    }
}
