/*
 * Fixed physics layer numbers for the ball and its collider types. StairwaySetLayerMatrix enables
 * collisions only between BALL and each of the other layers.
 */
using UnityEngine;

namespace Stairway
{
	public class StairwayLayers
	{
		public static readonly int STAIR_COLLIDER = 8;
		public static readonly int TUTORIAL_COLLIDER = 9;
		public static readonly int LEVEL_COMPLETE_COLLIDER = 10;
		
		public static readonly int DESTROY_COLLIDER = 11;
		public static readonly int JUMP_COLLIDER = 12;
		public static readonly int GAP_COLLIDER = 13;
		
		public static readonly int SLOWDOWN_COLLIDER = 15;
		public static readonly int RAILING_COLLIDER = 16;
		
		public static readonly int SPIKE_COLLIDER = 17;
		public static readonly int SHIELD_COLLIDER = 18;
		public static readonly int RUBY_COLLIDER = 19;

		public static readonly int BALL = 20;
	}
}
