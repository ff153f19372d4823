/*
 * Fixed physics layer indices that the Dropple collision setup and hit checks use.
 */
namespace Dropple
{
    public static class DroppleLayers
    {
        public static readonly int STAIR_COLLIDER = 8;
        public static readonly int BALL = 9;
        public static readonly int RUBY = 10;
        public static readonly int SPIKE = 11;
        public static readonly int LAND = 14;
        public static readonly int LEVEL_COMPLETE = 15;
    }
}
