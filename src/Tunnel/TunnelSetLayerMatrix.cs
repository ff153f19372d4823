/*
 * Turns off every layer-to-layer collision in both 3D and 2D physics when it wakes. It then turns
 * back on only the player's 3D contacts with four tunnel layers. When it is destroyed, it hands
 * over to Navigation.LetAllLayersCollide.
 */
using UnityEngine;

namespace Tunnel
{
    public class TunnelSetLayerMatrix : MonoBehaviour
    {
        private void Awake()
        {
            // Indices 0 to 31 cover all 32 layers. The 2D matrix stays fully off after this.
            for (int i = 0; i <= 31; ++i) 
            {
                for (int j = 0; j <= 31; ++j) 
                {
                    Physics.IgnoreLayerCollision(i, j, true);
                    Physics2D.IgnoreLayerCollision(i, j, true);
                }
            }
            Physics.IgnoreLayerCollision(TunnelLayers.PLAYER, TunnelLayers.CIRCLE_OBSTACLE_BODY, false);
            Physics.IgnoreLayerCollision(TunnelLayers.PLAYER, TunnelLayers.RUBY, false);
            Physics.IgnoreLayerCollision(TunnelLayers.PLAYER, TunnelLayers.CIRCLE_OBSTACLE, false);
            Physics.IgnoreLayerCollision(TunnelLayers.PLAYER, TunnelLayers.OBSTACLE, false);
        }

        void OnDestroy()
        {
            Navigation.LetAllLayersCollide();
        }
    }
}
