/*
 * These layer numbers are compared with gameObject.layer, so they must match the project's physics
 * layers.
 */
namespace ThreeSixty
{
	public static class ThreeSixtyLayers
	{
		public static int BORDER = 8;
		public static int BALL = 9;
		public static int POINT = 10;
		public static int RUBY = 11;
		public static int SHIELD = 12;
		public static int SPIKE = 13;
	}
}
