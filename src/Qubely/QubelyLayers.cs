/*
 * Layer numbers shared by the player's trigger checks and the collision matrix setup; they must
 * match the project's layer indices.
 */
namespace Qubely
{
	public static class QubelyLayers
	{
		public static readonly int PLAYER = 8;

		public static readonly int PLATFORM = 9;

		public static readonly int PLATFORM_SKIP = 10;

		public static readonly int RUBY = 11;

		public static readonly int MOVING_SPIKE = 12;

		public static readonly int EMPTY = 13;

		public static readonly int TUTORIAL_COLLIDER = 14;

		public static readonly int BOOMB = 15;
	}
}
