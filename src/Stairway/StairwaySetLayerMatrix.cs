/*
 * On wake, turns off collisions between every pair of the 32 layers in both 3D and 2D physics. It
 * then re-enables 3D collisions between the ball layer and each StairwayLayers collider layer, so
 * every remaining collision involves the ball.
 */
using UnityEngine;

namespace Stairway
{
    public class StairwaySetLayerMatrix : MonoBehaviour
    {
        private void Awake()
        {
            for (int i = 0; i <= 31; i++)
            {
                for (int j = 0; j <= 31; j++)
                {
                    Physics.IgnoreLayerCollision(i, j);
                    Physics2D.IgnoreLayerCollision(i, j);
                }
            }

            // These calls must follow the loop; the ball still ignores its own layer and any layer
            // not listed here.
            Physics.IgnoreLayerCollision(StairwayLayers.BALL, StairwayLayers.STAIR_COLLIDER, false);
            Physics.IgnoreLayerCollision(StairwayLayers.BALL, StairwayLayers.TUTORIAL_COLLIDER, false);
            Physics.IgnoreLayerCollision(StairwayLayers.BALL, StairwayLayers.LEVEL_COMPLETE_COLLIDER, false);

            Physics.IgnoreLayerCollision(StairwayLayers.BALL, StairwayLayers.DESTROY_COLLIDER, false);
            Physics.IgnoreLayerCollision(StairwayLayers.BALL, StairwayLayers.JUMP_COLLIDER, false);
            Physics.IgnoreLayerCollision(StairwayLayers.BALL, StairwayLayers.GAP_COLLIDER, false);

            Physics.IgnoreLayerCollision(StairwayLayers.BALL, StairwayLayers.SLOWDOWN_COLLIDER, false);
            Physics.IgnoreLayerCollision(StairwayLayers.BALL, StairwayLayers.RAILING_COLLIDER, false);

            Physics.IgnoreLayerCollision(StairwayLayers.BALL, StairwayLayers.SPIKE_COLLIDER, false);
            Physics.IgnoreLayerCollision(StairwayLayers.BALL, StairwayLayers.SHIELD_COLLIDER, false);
            Physics.IgnoreLayerCollision(StairwayLayers.BALL, StairwayLayers.RUBY_COLLIDER, false);
        }

        void OnDestroy()
        {
            // The collision matrix is global and outlives this object, and on destroy it is passed
            // to Navigation.LetAllLayersCollide.
            Navigation.LetAllLayersCollide();
        }
    }
}
