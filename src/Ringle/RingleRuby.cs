/*
 * Each physics step, a short downward ray checks what the ruby rests on. A slice that is not
 * rotating and falling collects it: a sound plays, currency rises by one, and a burst shows. A
 * recycler simply hides it.
 */
using UnityEngine;
using DG.Tweening;

namespace Ringle
{
    public class RingleRuby : MonoBehaviour
    {

        public LayerMask maskSlice;
        public LayerMask maskRecycler;

        private int layer;
        private RaycastHit rubyHit;

        private Transform _transform;

        private void Start()
        {
            _transform = transform;
        }

        private void FixedUpdate()
        {
            // The ray reaches 0.15 units below the ruby and tests both layer masks at once.
            Physics.Raycast(_transform.position, PV.DOWN, out rubyHit, 0.15f, maskSlice | maskRecycler);
            // On a miss the hit's collider is null, so nothing happens this step.
            if (rubyHit.collider == null) { return; }
            layer = rubyHit.collider.gameObject.layer;
            if (layer == RingleLayers.SLICE)
            {
            
                if (rubyHit.collider.gameObject.GetComponent<RingleSliceCollider>().slice.isToRotateAndFall == false)
                {
                    SoundManager.PlaySound(SoundManager.Instance.sound_CurrencyGet);
                    CurrencyManager.UpdateCurrency(1);
                    // One shared particle object is moved here before it is shown.
                    RingleRubyManager.instance.rubyParticle.transform.position = _transform.position;
                    RingleRubyManager.instance.rubyParticle.SetActive(true);
                    gameObject.SetActive(false);
                }
            }
            else if (layer == RingleLayers.RECYCLER)
            {
                gameObject.SetActive(false);
            }
        }
    }
}
