/*
 * On Awake, turns off collisions between every pair of the 32 layers for both 3D and 2D physics.
 * It then turns 3D collision back on only between the player layer and each of seven gameplay
 * layers, which leaves the player's triggers as the only 3D contacts. OnDestroy hands collision
 * back to Navigation.LetAllLayersCollide.
 */
using UnityEngine;

namespace Qubely
{
	public class QubelySetLayerMatrix : MonoBehaviour
	{
		private void Awake()
		{
			// Covers all pairs from 0 to 31, each unordered pair twice.
			for (int i = 0; i <= 31; i++)
			{
				for (int j = 0; j <= 31; j++)
				{
					Physics.IgnoreLayerCollision(i, j);
					Physics2D.IgnoreLayerCollision(i, j);
				}
			}
			// Only 3D pairs are re-enabled, so every 2D pair stays ignored.
			Physics.IgnoreLayerCollision(QubelyLayers.PLAYER, QubelyLayers.PLATFORM, ignore: false);
			Physics.IgnoreLayerCollision(QubelyLayers.PLAYER, QubelyLayers.MOVING_SPIKE, ignore: false);
			Physics.IgnoreLayerCollision(QubelyLayers.PLAYER, QubelyLayers.RUBY, ignore: false);
			Physics.IgnoreLayerCollision(QubelyLayers.PLAYER, QubelyLayers.PLATFORM_SKIP, ignore: false);
			Physics.IgnoreLayerCollision(QubelyLayers.PLAYER, QubelyLayers.EMPTY, ignore: false);
			Physics.IgnoreLayerCollision(QubelyLayers.PLAYER, QubelyLayers.BOOMB, ignore: false);
			Physics.IgnoreLayerCollision(QubelyLayers.PLAYER, QubelyLayers.TUTORIAL_COLLIDER, ignore: false);
		}

		void OnDestroy()
		{
			Navigation.LetAllLayersCollide();
		}
	}
}
