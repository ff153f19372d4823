using UnityEngine;

namespace BumbleUp
{
    /// <summary>
    /// This class holds the code to set layer for player , platform etc...
    /// </summary>
	public class BumbleUpSetLayerMatrix : MonoBehaviour
    {

		/// <summary>
		/// Runs once and overwrites the project-wide collision matrix for both 3D and 2D physics.
		/// </summary>
		void Awake()
		{
            // disable all collisions, then enable the player's collisions with the game layers
            for (int src = 0; src <= 31; src++)
			{
				for (int dest = 0; dest <= 31; dest++)
				{
					// After this loop no pair of layers collides, including objects that share a
					// layer.
					Physics.IgnoreLayerCollision(src, dest, true);
					Physics2D.IgnoreLayerCollision(src, dest, true);
				}
			}

            // Only pairs involving the player are turned back on, and only for 3D physics.
            // Platforms, hazards and pickups never collide with each other.
            Physics.IgnoreLayerCollision(BumbleUpLayers.PLAYER, BumbleUpLayers.PLATFORM, false);
            Physics.IgnoreLayerCollision(BumbleUpLayers.PLAYER, BumbleUpLayers.OBSTACLE, false);
            Physics.IgnoreLayerCollision(BumbleUpLayers.PLAYER, BumbleUpLayers.RUBY, false);
            Physics.IgnoreLayerCollision(BumbleUpLayers.PLAYER, BumbleUpLayers.SHIELD, false);
            Physics.IgnoreLayerCollision(BumbleUpLayers.PLAYER, BumbleUpLayers.POWER, false);
            Physics.IgnoreLayerCollision(BumbleUpLayers.PLAYER, BumbleUpLayers.PLATFORMOBSTACLE, false);
          
		}

		void OnDestroy()
		{
			Navigation.LetAllLayersCollide();
		}
	}
}
