/*
 * Reskins the player each time gameplay starts. While it is enabled it listens for OnGamePlay. It
 * then reads the selected item's body material and applies it to the player mesh and the destroy
 * particle renderer, and resets the mesh scale.
 */
using UnityEngine;

namespace Tunnel
{
    public class TunnelPlayerSpawner : MonoBehaviour
    {
        private void OnEnable()
        {
            GameEvents.OnGamePlay += Spawn;
        }

        private void OnDisable()
        {
            // Unsubscribing here keeps re-enabling from adding a second handler.
            GameEvents.OnGamePlay -= Spawn;
        }

        public void Spawn()
        {
            TunnelPlayerInfo info = PurchaseManager.GetSelectedItem().GetComponent<TunnelPlayerInfo>();

            TunnelPlayer.Instance.meshRenderer.material = info.bodyMaterial;

            // The cast throws if this Renderer is not a ParticleSystemRenderer.
            ParticleSystemRenderer particleSystemRenderer = (ParticleSystemRenderer)TunnelPlayer.Instance.destroyParticleSystem.GetComponent<Renderer>();

            particleSystemRenderer.material = info.bodyMaterial;
            TunnelPlayer.Instance.meshRenderer.gameObject.transform.localScale = new Vector3(0.64116f, 0.64116f, 0.64116f);
        }

    }
}
