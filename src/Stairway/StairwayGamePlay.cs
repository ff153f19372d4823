/*
 * Dresses the ball in the currently selected shop item on start and on each OnGamePlay event,
 * setting its mesh, material, collider size, attached effect and destroy effect. The event is
 * subscribed only while this component is enabled. Each call replaces the previous ball effect and
 * destroy effect instead of stacking copies.
 */
using UnityEngine;

namespace Stairway
{
    public class StairwayGamePlay : MonoBehaviour
    {
        void Start()
        {
            SpawnBall();
        }

        private void OnEnable()
        {
            GameEvents.OnGamePlay += SpawnBall;
        }

        private void OnDisable()
        {
            GameEvents.OnGamePlay -= SpawnBall;
        }
        

        void SpawnBall()
        {
            var itemInfo = PurchaseManager.GetSelectedItem().GetComponent<StairwayItemInfo>();

            StairwayBall.Instance.meshFilter.mesh = itemInfo.bodyMesh;

            // Character items get a 45° turn, a 0.11 scale and a 1.15 collider radius; other items
            // use a 0.5 radius.
            if (itemInfo.isCharacter)
            {
                StairwayBall.Instance.meshFilter.gameObject.transform.localRotation =
                    Quaternion.Euler(new Vector3(0, 45f, 0));
                
                StairwayBall.Instance.meshFilter.gameObject.transform.localScale = new Vector3(0.11f, 0.11f, 0.11f);
                StairwayBall.Instance.sphereCollider.radius = 1.15f;
            }
            else
            {
                StairwayBall.Instance.meshFilter.gameObject.transform.localScale = PV.V_P25_P25_P25;
                StairwayBall.Instance.sphereCollider.radius = 0.5f;
            }
                

            StairwayBall.Instance.meshRenderer.material = itemInfo.bodyMaterial;

            if (StairwayBall.Instance.ballEffect != null)
                GameObject.Destroy(StairwayBall.Instance.ballEffect);

            // The new effect is parented to the ball with a reset local transform, so it follows
            // the ball's origin.
            var _ballEffect = GameObject.Instantiate(itemInfo.ballEffect);
            var _ballEffectTransform = _ballEffect.transform;

            _ballEffectTransform.SetParent(StairwayBall.Instance._transform);
            _ballEffectTransform.localPosition = PV.V_0_0_0;
            _ballEffectTransform.localRotation = PV.QUATERNION_IDENTITY;
            _ballEffectTransform.localScale = PV.V_1_1_1;

            StairwayBall.Instance.ballEffect = _ballEffect;

            if (StairwayEffectManager.Instance.destroyEffect != null)
                GameObject.Destroy(StairwayEffectManager.Instance.destroyEffect.gameObject);

            // The destroy effect sits under the effect manager rather than the ball, and the
            // manager keeps a reference to its ParticleSystem.
            var _destroyEffect = GameObject.Instantiate(itemInfo.destroyEffect);

            _destroyEffect.transform.SetParent(StairwayEffectManager.Instance.gameObject.transform);

            StairwayEffectManager.Instance.destroyEffect = _destroyEffect.GetComponent<ParticleSystem>();
        }
    }
}
