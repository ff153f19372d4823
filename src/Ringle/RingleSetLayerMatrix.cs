/*
 * Replaces the global physics collision matrix when this component wakes: every pair of the 32
 * layers is ignored in both 3D and 2D, then only the listed 3D layer pairs are allowed to collide
 * again.
 */
using UnityEngine;

namespace Ringle
{
    public class RingleSetLayerMatrix : MonoBehaviour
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
            // These re-enables must follow the blanket loop, which would otherwise override them;
            // 2D physics stays fully ignored.
            Physics.IgnoreLayerCollision(RingleLayers.SLICE, RingleLayers.BOOST, false);
            Physics.IgnoreLayerCollision(RingleLayers.SLICE, RingleLayers.RUBY, false);
            Physics.IgnoreLayerCollision(RingleLayers.SLICE, RingleLayers.FALLER, false);
            Physics.IgnoreLayerCollision(RingleLayers.SLICE, RingleLayers.RECYCLER, false);

            Physics.IgnoreLayerCollision(RingleLayers.RECYCLER, RingleLayers.BOOST, false);
            Physics.IgnoreLayerCollision(RingleLayers.RECYCLER, RingleLayers.RUBY, false);

            Physics.IgnoreLayerCollision(RingleLayers.RECYCLER, RingleLayers.PLAYER_COLLIDER, false);
            Physics.IgnoreLayerCollision(RingleLayers.PLAYER_COLLIDER, RingleLayers.TUTORIAL_COLLIDER, false);
            Physics.IgnoreLayerCollision(RingleLayers.PLAYER_COLLIDER, RingleLayers.LAST_MOMOENT_OF_LEVEL, false);
        }

        void OnDestroy()
        {
            // The matrix is global state that outlives this component, and destruction passes it
            // to this Navigation call.
            Navigation.LetAllLayersCollide();
        }
    }
}
