/*
 * Awake stops every pair of the 32 layers from colliding in both 3D and 2D physics. It then lets
 * the ball collide in 3D only with stair colliders, spikes, rubies and level-complete.
 */
namespace Dropple
{
    using UnityEngine;

    public class DroppleSetLayerMatrix : MonoBehaviour
    {
        void Awake()
        {
            for (int i = 0; i <= 31; i++)
            {
                for (int j = 0; j <= 31; j++)
                {
                    Physics.IgnoreLayerCollision(i, j);
                    Physics2D.IgnoreLayerCollision(i, j);
                }
            }

            // These must come after the blanket loop, which would otherwise undo them.
            Physics.IgnoreLayerCollision(DroppleLayers.BALL, DroppleLayers.STAIR_COLLIDER, false);
            Physics.IgnoreLayerCollision(DroppleLayers.BALL, DroppleLayers.SPIKE, false);
            Physics.IgnoreLayerCollision(DroppleLayers.BALL, DroppleLayers.RUBY, false);
            Physics.IgnoreLayerCollision(DroppleLayers.BALL, DroppleLayers.LEVEL_COMPLETE, false);

        }

        void OnDestroy()
        {
            Navigation.LetAllLayersCollide();
        }
    }
}
