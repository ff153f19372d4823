/*
 * Layer numbers for tunnel objects, used to choose which layer pairs still collide with the
 * player.
 */
namespace Tunnel
{
    public static class TunnelLayers
    {
        public static int OBSTACLE = 8;
        public static int PLAYER = 9;
        public static int CIRCLE_OBSTACLE = 10;
        public static int RUBY = 11;
        public static int CIRCLE_OBSTACLE_BODY = 12;
        public static int WHEEL = 13;
    }
}
