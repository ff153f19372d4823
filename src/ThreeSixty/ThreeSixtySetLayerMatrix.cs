/*
 * Turns off collisions between every pair of the 32 layers in both 3D and 2D physics, then
 * re-enables only the five 2D pairs that involve the ball. Calls Navigation.LetAllLayersCollide
 * when destroyed.
 */
using UnityEngine;

namespace ThreeSixty {
	public class ThreeSixtySetLayerMatrix : MonoBehaviour {

		// Use this for initialization

	
		void Awake () {	
			for (int i = 0; i <= 31; ++i) {
				for (int j = 0; j <= 31; ++j) {
					Physics.IgnoreLayerCollision (i, j, true);
					Physics2D.IgnoreLayerCollision (i, j, true);
				}
			}
			// These calls must come after the loop, which would otherwise overwrite them.
			Physics2D.IgnoreLayerCollision (ThreeSixtyLayers.BORDER, ThreeSixtyLayers.BALL, false);
			Physics2D.IgnoreLayerCollision (ThreeSixtyLayers.BALL, ThreeSixtyLayers.POINT, false);
			Physics2D.IgnoreLayerCollision (ThreeSixtyLayers.BALL, ThreeSixtyLayers.RUBY, false);
			Physics2D.IgnoreLayerCollision (ThreeSixtyLayers.BALL, ThreeSixtyLayers.SHIELD, false);
			Physics2D.IgnoreLayerCollision (ThreeSixtyLayers.BALL, ThreeSixtyLayers.SPIKE, false);
		}

		void OnDestroy () {
			Navigation.LetAllLayersCollide ();
		}
	}
}
