/*
 * On each game-play event, replaces every ball's visible character with the currently selected
 * purchasable item and swaps in that item's sounds and destroy effect. Spawn reads
 * DroppleBallManager.Instance.balls, so that instance and its array must be ready before the event
 * fires.
 */
using UnityEngine;

namespace Dropple
{
    public class BallSpawner : MonoBehaviour
    {
        /// <summary>
        /// World position every ball is moved to on spawn, wherever it was before.
        /// </summary>
        static readonly Vector3 CHARECTER_SPAWN_POSITION = new Vector3(-0.311f, 1.9f, 0.855f);

        private void OnEnable()
        {
            GameEvents.OnGamePlay += Spawn;
        }

        private void OnDisable()
        {
            GameEvents.OnGamePlay -= Spawn;
        }

        private void Spawn()
        {
            DroppleItemInfo purchasable = PurchaseManager.GetSelectedItem().GetComponent<DroppleItemInfo>();
            int ballCount = DroppleBallManager.Instance.balls.Length;
            for (int k = 0; k < ballCount; k++)
            {
                Destroy(DroppleBallManager.Instance.balls[k].ballMesh);
            }
            // Old meshes are destroyed in a separate pass first; each new instance is parented to
            // its ball's box collider and reset to zero offset and unit scale, so it follows the
            // collider.
            for (int k = 0; k < ballCount; k++)
            {
                GameObject ballMesh = Object.Instantiate(purchasable.character);
                Transform meshTransform = ballMesh.transform;
                meshTransform.SetParent(DroppleBallManager.Instance.balls[k].boxCollider.transform);
                meshTransform.localPosition = PV.V_0_0_0;
                meshTransform.localScale = PV.V_1_1_1;
                DroppleBallManager.Instance.balls[k].ballTransform.position = CHARECTER_SPAWN_POSITION;
                DroppleBallManager.Instance.balls[k].ballMesh = ballMesh;
            }

            DroppleSoundClips.Instance.fallSound = purchasable.gameOverSound;
            DroppleSoundClips.Instance.jumpSound = purchasable.jumpSound;

            // The old effect is removed first; the new one is created as a child of the effect
            // manager, and its ParticleSystem is stored for later Play calls.
            if (DroppleEffectManager.Instance.destroyEffect != null)
            {
                GameObject.Destroy(DroppleEffectManager.Instance.destroyEffect.gameObject);
            }
            if (purchasable.destroyEffect != null)
            {
                GameObject effect = Object.Instantiate(purchasable.destroyEffect, DroppleEffectManager.Instance.transform);
                DroppleEffectManager.Instance.destroyEffect = effect.GetComponent<ParticleSystem>();
            }
        }
    }
}
