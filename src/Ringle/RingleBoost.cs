using UnityEngine;

namespace Ringle
{
    /// <summary>
    /// The dropped boost pickup: landing on a slid-out slice starts the boost for every active
    /// ball; reaching a recycler drops it unused. Works like RingleRuby.
    /// </summary>
    public class RingleBoost : MonoBehaviour
    {
        public LayerMask maskSlice;
        public LayerMask maskRecycler;

        private int layer;
        private RaycastHit boostHit;

        private void FixedUpdate()
        {
            Physics.Raycast(transform.position, PV.DOWN, out boostHit, 0.15f, maskSlice | maskRecycler);
            if (boostHit.collider == null) { return; }
            layer = boostHit.collider.gameObject.layer;
            if (layer == RingleLayers.SLICE)
            {
                if (boostHit.collider.gameObject.GetComponent<RingleSliceCollider>().slice.isToRotateAndFall == false)
                {
                    SoundManager.PlaySound(RingleSoundClips.instance.sound_power);
                    RingleBoostManager.instance.boostParticle.transform.position = transform.position;
                    RingleBoostManager.instance.boostParticle.SetActive(true);
                    gameObject.SetActive(false);
                    RinglePlayerManager.instance.BoostStart();
                }
            }
            else if (layer == RingleLayers.RECYCLER)
            {
                gameObject.SetActive(false);
            }
        }
    }
}
