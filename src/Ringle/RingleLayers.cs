/*
 * Unity layer indices for the game's physics objects, kept as static ints so other code can read
 * them by name instead of as literal numbers.
 */
using UnityEngine;

namespace Ringle
{
	public static class RingleLayers 
	{
        public static int SLICE = 8;
        public static int RECYCLER = 10;
        public static int FALLER = 11;
        public static int PLAYER_COLLIDER = 12;
        public static int TUTORIAL_COLLIDER = 15;
        public static int RUBY = 16;
        public static int BOOST = 17;
        public static int FINISH_LEVEL_PlATFORM = 18;
        public static int LAST_MOMOENT_OF_LEVEL = 19;
    }
}
